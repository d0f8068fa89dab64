/*
 * Builds the bindable hint list and keeps its rows in step with the current check report.
 * SetHintsContent groups the content's hints by type and adds each group's headline followed by
 * its items. SetRequirementsReport may come before or after the content. It refreshes each item's
 * checked and enabled state and then the visibility of items and headlines. Changed rows are
 * signalled through ResetItem so that bound controls redraw them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using MandantReadonlyCode = PeldeRel.Migration.Wizard.Interface.BusinessObjects.ReadOnlyMode;
using PeldeRel.Migration.Wizard.Interface.Mandant;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using PeldeRel.Migration.Wizard.Presentation.Common;
using PeldeRel.Migration.Wizard.Presentation.Hints;
using PeldeRel.Migration.Wizard.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Presentation.Hints.ViewModels
{
   public class HintsViewModel
   {
      private readonly IResourceDataManager _resourceDataManager;
      private readonly INavigationStateWorkItem _navigationStateWorkItem;
      private readonly UIWorkItem _workItem;
      /// <summary>
      /// Created lazily by Hints. It holds headlines and items together, with each headline
      /// directly followed by its own items.
      /// </summary>
      private BindingList<UiCaptionBase> _hints;

      public RequirementsReport RequirementsReport { get; private set; }
      public HintsContent HintsContent { get; private set; }
      public string TopHintText { get; set; }

      public BindingList<UiCaptionBase> Hints
      {
         get
         {
            return _hints ?? (_hints = new BindingList<UiCaptionBase>());
         }
      }

      public HintsViewModel(UIWorkItem workItem, IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
      {
         _resourceDataManager = resourceDataManager;
         _navigationStateWorkItem = navigationStateWorkItem;
         _workItem = workItem;
      }

      public void SetHintsContent(HintsContent hintsContent)
      {
         HintsContent = hintsContent;
         // Null content changes nothing: the earlier rows and top text stay as they were.
         if (HintsContent == null)
         {
            return;
         }

         TopHintText = HintsContent.TopHint;

         var hintTypesDictionary = CategoriseHints(HintsContent.Hints);
         UpdateHints(hintTypesDictionary);
         // Reapplies the last report, if there is one, because the rows just built all start
         // hidden and unchecked.
         UpdateHintStates();
      }

      public void SetRequirementsReport(RequirementsReport requirementsReport)
      {
         // A null report is rejected here, while null content is simply ignored.
         Guard.ArgumentNotNull(requirementsReport, "requirementsReport");

         RequirementsReport = requirementsReport;
         UpdateHintStates();
      }

      private void UpdateHints(Dictionary<HintType, IList<HintsItem>> hintTypesDictionary)
      {
         Hints.Clear();

         foreach (var entry in hintTypesDictionary)
         {
            // Only types that have a headline in the content get rows, so hints of any other type
            // are dropped. If two headlines share a type, the first one is used.
            var existingHeadline = HintsContent.HintTypeHeadlines.FirstOrDefault(x => x.Type == entry.Key);
            if (existingHeadline != null)
            {
               Hints.Add(CreateUiHeadline(existingHeadline));
               CreateUiHintItems(entry);
            }
         }
      }

      private void CreateUiHintItems(KeyValuePair<HintType, IList<HintsItem>> entry)
      {
         foreach (var hintsItem in entry.Value)
         {
            UiHintItem uiHintItem = CreateUiHintItem(entry.Key, hintsItem);

            Hints.Add(uiHintItem);
         }
      }

      /// <summary>
      /// Every item gets the same details caption from the resources. Each item starts hidden until
      /// a report lists its key.
      /// </summary>
      private UiHintItem CreateUiHintItem(HintType hintType, HintsItem hintsItem)
      {
         UiHintItem uiHintItem = new UiHintItem
                                 {
                                    Key = hintsItem.Key,
                                    Type = hintType,
                                    Caption = hintsItem.Caption,
                                    CheckBoxText = hintsItem.CheckBoxText,
                                    InstructionText = hintsItem.InstructionText,
                                    DetailsText = hintsItem.DetailsText,
                                    DetailsCaption = _resourceDataManager.Get<string>("RequirementsHintsDetailsCaptionText", "PeldeRel.Migration.Wizard.Resources"),
                                    Visible = false
                                 };
         return uiHintItem;
      }

      private Dictionary<HintType, IList<HintsItem>> CategoriseHints(System.Collections.ObjectModel.Collection<HintsItem> hintsItems)
      {
         var categorisedDictionary = new Dictionary<HintType, IList<HintsItem>>();
         foreach (var hint in hintsItems)
         {
            CategoriseHintType(hint, categorisedDictionary);
         }
         return categorisedDictionary;
      }

      private void UpdateHintStates()
      {
         // Without a report nothing is updated, so every row stays hidden.
         if (RequirementsReport?.Hints == null)
         {
            return;
         }

         foreach (var uiHintItem in Hints)
         {
            UpdateHintState(uiHintItem);
         }

         UpdateVisibility();
      }

      private void UpdateHintState(UiCaptionBase hintListItem)
      {
         if (hintListItem is UiHeadline)
         {
            return;
         }

         UiHintItem uiHintItem = hintListItem as UiHintItem;
         // An item whose key is absent from the report keeps its earlier checked and enabled
         // values, and UpdateVisibility then hides it.
         ConfirmationState confirmationState = RequirementsReport.Hints.FirstOrDefault(x => x.Key == uiHintItem?.Key);
         if(confirmationState == null || uiHintItem == null)
         {
            return;
         }

         // True when the enabled or checked flag is about to flip. For example, if it is enabled now and
         // read-only has become active, the new value will be false.
         bool checkedChangedSinceLastCheck = uiHintItem.CheckBoxEnabled == IsReadOnlyActive() ||
                                             uiHintItem.CheckBoxChecked != confirmationState.IsChecked;
         uiHintItem.CheckBoxChecked = confirmationState.IsChecked;
         uiHintItem.CheckBoxEnabled = !IsReadOnlyActive();

         if (checkedChangedSinceLastCheck)
         {
            int index = Hints.IndexOf(uiHintItem);
            Hints.ResetItem(index);
         }
      }

      private void UpdateVisibility()
      {
         // Items are updated before headlines because a headline's visibility is read from its
         // items' new Visible flags.
         foreach (UiHintItem uiHintItem in Hints.OfType<UiHintItem>())
         {
            UpdateVisibility(uiHintItem);
         }

         foreach (UiHeadline uiHeadline in Hints.OfType<UiHeadline>())
         {
            UpdateVisibility(uiHeadline);
         }
      }

      private void UpdateVisibility(UiHeadline uiHeadline)
      {
         if (uiHeadline == null)
         {
            return;
         }
         
         // A headline with three items of its type, one of them listed in the report, is shown;
         // with none listed, it is hidden.
         bool visible = Hints.OfType<UiHintItem>().ToList().Where(x => x.Type == uiHeadline.Type).ToList().Any(x => x.Visible);
         if(uiHeadline.Visible != visible)
         {
            uiHeadline.Visible = visible;
            int index = Hints.IndexOf(uiHeadline);
            Hints.ResetItem(index);
         }
      }

      private void UpdateVisibility(UiHintItem uiHintItem)
      {
         if (uiHintItem == null)
         {
            return;
         }
         
         // Visibility depends only on the key being in the report, not on whether it is checked.
         bool visible = RequirementsReport.Hints.Any(x => x.Key == uiHintItem.Key);

         // ResetItem is raised only when the value actually changes, which avoids redrawing
         // unchanged rows.
         if(uiHintItem.Visible != visible)
         {
            uiHintItem.Visible = visible;
            int index = Hints.IndexOf(uiHintItem);
            Hints.ResetItem(index);
         }
      }

      private UiHeadline CreateUiHeadline(HintTypeHeadline hintTypeHeadline)
      {
         return new UiHeadline
                {
                   Caption = hintTypeHeadline.Caption,
                   WorkItem = _workItem,
                   Visible = false,
                   Type = hintTypeHeadline.Type
                };
      }

      private void CategoriseHintType(HintsItem hint, Dictionary<HintType, IList<HintsItem>> categorisedDictionary)
      {
         // A repeated key within one type keeps only the first item, while the same key under two
         // types gives two rows.
         if (!categorisedDictionary.ContainsKey(hint.Type))
         {
            categorisedDictionary[hint.Type] = new List<HintsItem>();
         }

         if(categorisedDictionary[hint.Type].FirstOrDefault(x => x.Key == hint.Key) != null)
         {
            return;
         }        
         
         categorisedDictionary[hint.Type].Add(hint);
      }

      /// <summary>
      /// Read-only when the application is read-only or the report carries any client read-only
      /// code other than None. It needs RequirementsReport to be set, which UpdateHintStates checks
      /// before any call.
      /// </summary>
      private bool IsReadOnlyActive()
      {
         return _navigationStateWorkItem.IsApplicationInReadOnlyMode ||
         RequirementsReport.ReadOnlyMode != MandantReadonlyCode.None;
      }
   }
}
