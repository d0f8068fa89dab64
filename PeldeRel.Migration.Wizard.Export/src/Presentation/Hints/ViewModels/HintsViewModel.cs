/*
 * Builds the flat, bindable list of headlines and hint items for the hints page, and keeps their
 * checkbox and visibility state in line with the current requirements report. SetHintsContent
 * groups incoming hints by type and drops duplicate keys. It then adds a headline followed by its
 * items for each type that has a headline. SetRequirementsReport stores the report. Both setters
 * then run the state update, which acts only once content and a report with hints are present, so
 * the setters may be called in either order. Changed rows are announced through ResetItem so the
 * bound list redraws them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Hints.ViewModels;

public class HintsViewModel
{
    private readonly IResourceDataManager              _resourceDataManager;
    private readonly INavigationStateWorkItem          _navigationStateWorkItem;
    private readonly UIWorkItem                        _workItem;

    /// <summary>
    /// Created lazily and only ever cleared and refilled, so the view's binding to Hints keeps
    /// pointing at the same instance.
    /// </summary>
    private BindingList<UiCaptionBase> _hints;

    public RequirementsReport RequirementsReport { get; private set; }

    public HintsContent HintsContent { get; private set; }

    public string TopHintText { get; set; }

    public BindingList<UiCaptionBase> Hints => _hints ??= [];


    public HintsViewModel( UIWorkItem workItem, IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
    {
        _resourceDataManager     = resourceDataManager;
        _navigationStateWorkItem = navigationStateWorkItem;
        _workItem                = workItem;
    }

    public void SetHintsContent( HintsContent hintsContent )
    {
        // Stored before the null check, so passing null clears the content but leaves the current
        // Hints list and top text as they were.
        HintsContent = hintsContent;

        if( HintsContent == null )
        {
            return;
        }

        TopHintText = HintsContent.TopHint;

        var hintTypesDictionary = CategoriseHints( HintsContent.Hints );
        UpdateHints( hintTypesDictionary );
        UpdateHintStates();
    }

    public void SetRequirementsReport( RequirementsReport requirementsReport )
    {
        Guard.ArgumentNotNull( requirementsReport, nameof( requirementsReport ) );

        RequirementsReport = requirementsReport;

        UpdateHintStates();
    }

    private void UpdateHints( Dictionary<HintType, IList<HintsItem>> hintTypesDictionary )
    {
        Hints.Clear();

        foreach( var entry in hintTypesDictionary )
        {
            HintTypeHeadline hintTypeHeadline = HintsContent.HintTypeHeadlines.FirstOrDefault( x => x.Type == entry.Key );

            // Hint types without a matching headline are dropped together with all their items.
            if( hintTypeHeadline != null )
            {
                Hints.Add( CreateUiHeadline( hintTypeHeadline ) );
                CreateUiHintItems( entry );
            }
        }
    }

    void CreateUiHintItems( KeyValuePair<HintType, IList<HintsItem>> entry )
    {
        foreach( HintsItem hintsItem in entry.Value )
        {
            UiHintItem hintItem = CreateUiHintItem( entry.Key, hintsItem );
            Hints.Add( hintItem );
        }
    }

    private UiHintItem CreateUiHintItem( HintType hintType, HintsItem hintsItem )
    {
        // Every item starts hidden and becomes visible only when UpdateVisibility finds its key in
        // the requirements report.
        return new UiHintItem
        {
            Key = hintsItem.Key,
            Type = hintType,
            Caption = hintsItem.Caption,
            CheckBoxText = hintsItem.CheckBoxText,
            InstructionText = hintsItem.InstructionText,
            DetailsText = hintsItem.DetailsText,
            DetailsCaption = _resourceDataManager.Get<string>( "RequirementsHintsDetailsCaptionText",
                                                               "PeldeRel.Migration.Wizard.Export.Resources" ),
            Visible = false
        };
    }

    private Dictionary<HintType, IList<HintsItem>> CategoriseHints( System.Collections.ObjectModel.Collection<HintsItem> hintsItems )
    {
        Dictionary<HintType, IList<HintsItem>> dictionary = new();

        foreach( HintsItem hint in hintsItems )
        {
            CategoriseHintType(hint, dictionary);
        }

        return dictionary;
    }

    private void UpdateHintStates()
    {
        // Until a report with a hint list is set, states and visibility stay as created, so all
        // rows remain hidden.
        if( RequirementsReport?.Hints == null )
        {
            return;
        }

        foreach( var hintListItem in Hints )
        {
            UpdateHintState( hintListItem );
        }

        UpdateVisibility();
    }

    private void UpdateHintState( UiCaptionBase hintListItem )
    {
        if( hintListItem is UiHeadline )
        {
            return;
        }

        UiHintItem                  uiHintItem = hintListItem as UiHintItem;
        // Matches by key; an item with no matching confirmation state keeps its previous checked
        // and enabled values.
        ConfirmationState confirmationState = RequirementsReport.Hints.FirstOrDefault(x => x.Key == uiHintItem?.Key);

        if( confirmationState == null || uiHintItem == null )
        {
            return;
        }

        // Während der führende import beendet wird (RequirementsReport.ReadOnlyMode = Import), muss ebenfalls der Schreibzugriff deaktiviert werden,
        // damit der Sonderfall "Führender Export offen"+"Führender Import beendet"+"Folgeprozess Export gestarte" berücksichtigt wird 
        bool enableChanged = uiHintItem.CheckBoxEnabled == IsReadOnlyActive();
        enableChanged |= uiHintItem.CheckBoxChecked != confirmationState.IsChecked; // also a confirmation saved elsewhere (a served call)
        
        // enableChanged is true when the enabled flag is about to flip. For example,
        // CheckBoxEnabled true while read-only is active gives true == true, and the flag then
        // becomes false. Only then is the row reset; a change of CheckBoxChecked alone raises no
        // reset here.
        uiHintItem.CheckBoxChecked = confirmationState.IsChecked;
        uiHintItem.CheckBoxEnabled = !IsReadOnlyActive();
        
        if( enableChanged )
        {
            int hintListCompleteIndex = Hints.IndexOf( uiHintItem );

            Hints.ResetItem( hintListCompleteIndex );
        }
    }

    private void UpdateVisibility()
    {
        // Items are updated before headlines because a headline's visibility is derived from the
        // items of its type.
        foreach( UiHintItem hintListItem in Hints.OfType<UiHintItem>() )
        {
            UpdateVisibility( hintListItem );
        }

        foreach( UiHeadline headline in Hints.OfType<UiHeadline>() )
        {
            UpdateVisibility(headline);
        }
    }

    void UpdateVisibility( UiHeadline uiHeadline )
    {
        if( uiHeadline == null )
        {
            return;
        }

        // A headline is visible only if at least one item of the same type is visible, so a group
        // whose hints are all missing from the report disappears completely.
        bool visible = Hints.OfType<UiHintItem>().ToList().Where( x => x.Type == uiHeadline.Type ).ToList().Any( x => x.Visible );

        // Resets only on an actual change, so only rows whose visibility flipped are redrawn.
        if( uiHeadline.Visible != visible )
        {
            uiHeadline.Visible = visible;
            
            int newHintListCompleteIndex = Hints.IndexOf( uiHeadline );

            Hints.ResetItem( newHintListCompleteIndex );
        }
    }

    void UpdateVisibility( UiHintItem uiHintItem )
    {
        if( uiHintItem == null )
        {
            return;
        }

        // An item is shown exactly when the report lists its key, whether or not it is checked.
        bool visible = RequirementsReport.Hints.Any( x => x.Key == uiHintItem.Key );

        if( uiHintItem.Visible != visible )
        {
            uiHintItem.Visible = visible;

            int hintListCompleteIndex = Hints.IndexOf( uiHintItem );
            Hints.ResetItem( hintListCompleteIndex );
        }
    }

    private UiHeadline CreateUiHeadline( HintTypeHeadline hintTypeHeadline )
    {
        return new UiHeadline
        {
            Caption = hintTypeHeadline.Caption, WorkItem = _workItem, Visible = false, Type = hintTypeHeadline.Type
        };
    }

    private void CategoriseHintType( HintsItem          hint,
                                     Dictionary<HintType, IList<HintsItem>> categorisedDictionary )
    {
        if( !categorisedDictionary.ContainsKey( hint.Type ) )
        {
            categorisedDictionary[ hint.Type ] = new List<HintsItem>();
        }

        // Bei Highlights bzw. Infos mit gleichem Type und gleichem Key doppelte entfernen 
        if( categorisedDictionary[ hint.Type ].FirstOrDefault( x => x.Key == hint.Key ) != null )
        {
            // For a repeated key within one type, the first hint is kept. Example: keys x, y, x
            // under one type give the list x, y, while the same key under another type is still
            // added there.
            return; 
        }

        categorisedDictionary[ hint.Type ].Add( hint );
    }

    private bool IsReadOnlyActive()
    {
        // Read-only applies when the whole application is in read-only mode or when the report
        // carries any non-zero ReadOnlyMode.
        return _navigationStateWorkItem.IsApplicationInReadOnlyMode || RequirementsReport.ReadOnlyMode != 0;
    }
}
