/*
 * Connects a tabbed section to the workflow. Three shared state values (configuration, active
 * SmartPart and navigation selection) are mirrored into a lazily created TabMicropartViewModel,
 * each by a State property plus a StateChanged handler that runs on the UI thread and casts the
 * new value. User actions flow the other way: button clicks, pending selection changes and
 * completed selection changes are passed to the WorkItem, which must implement
 * ITabMicropartWorkItemHandler.
 */
using System.ComponentModel;

using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Navigation;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Presentation.TabMicropart.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.StateModel;
namespace PeldeRel.Migration.Wizard.Base.Presentation.TabMicropart;

/// <summary>
/// TabMicropartController
/// </summary>
public class TabMicropartController : Controller
{
    /// <summary>
    /// The controller's work item handler.
    /// Expects the work item handler to implement the <see cref="ITabMicropartWorkItemHandler"/> interface.
    /// </summary>
    private ITabMicropartWorkItemHandler TabMicropartWorkItemHandler => WorkItem as ITabMicropartWorkItemHandler;

    private TabMicropartViewModel _tabMicropartViewModel;
    /// <summary>
    /// Gets or sets the tabMicropart view model.
    /// </summary>
    public TabMicropartViewModel TabMicropartViewModel
    {
        // Created on first read, so a state handler that fires before anything else touches the
        // model still has an instance to write to; the setter swaps in a whole new model.
        get => _tabMicropartViewModel ??= new TabMicropartViewModel();
        set => _tabMicropartViewModel = value;
    }

    /// <summary>
    /// Gets or sets the configuration.
    /// </summary>
    [State("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.TabMicropartView.Configuration")]
    public TabMicropartConfiguration? Configuration
    {
        get => TabMicropartViewModel.Configuration;
        set => TabMicropartViewModel.UpdateConfiguration(value);
    }


    /// <summary>
    /// Called when configuration changed.
    /// </summary>
    [StateChanged("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.TabMicropartView.Configuration", ThreadOption.UserInterface)]
    public void OnConfigurationChanged(object? sender, StateChangedEventArgs? args)
    {
        // A missing args or a value of another type becomes null through the null-conditional
        // access and the as cast, and that null is passed on to UpdateConfiguration.
        Configuration = args?.NewValue as TabMicropartConfiguration;
    }
    /// <summary>
    /// Gets the active SmartPart.
    /// </summary>
    /// <value>The active SmartPart.</value>
    [State("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.TabMicropartView.ActiveSmartPart")]
    public ISmartPart ActiveSmartPart
    {
        get => TabMicropartViewModel.ActiveSmartPart;
        set => TabMicropartViewModel.ActiveSmartPart = value;
    }

    /// <summary>
    /// Called when [active SMART part changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="args">The <see cref="StateChangedEventArgs"/> instance containing the event data.</param>
    [StateChanged("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.TabMicropartView.ActiveSmartPart", ThreadOption.UserInterface)]
    public void OnActiveSmartPartChanged(object sender, StateChangedEventArgs args)
    {
        // Here args may be null; either a null args or a value that is not an ISmartPart hands
        // null to the view model.
        ActiveSmartPart = args?.NewValue as ISmartPart;
    }

    /// <summary>
    /// Gets the navigation selection.
    /// </summary>
    [State("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.TabMicropartView.NavigationSelection")]
    public Interface.BusinessObjects.NavigationSelection NavigationSelection
    {
        get => TabMicropartViewModel.NavigationSelection;
        set => TabMicropartViewModel.NavigationSelection = value;
    }

    /// <summary>
    /// Called when the navigation selection has changed.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="args">Event arguments.</param>
    [StateChanged("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.TabMicropartView.NavigationSelection", ThreadOption.UserInterface)]
    public void OnNavigationSelectionChanged(object? sender, StateChangedEventArgs? args)
    {
        // The value is cast to the business NavigationSelection rather than the navigation
        // control's type, so whatever stores this state must use that type, or the view model
        // receives null.
        NavigationSelection = args?.NewValue as Interface.BusinessObjects.NavigationSelection;
    }

    #region SmartPart Buttons

    /// <summary>
    /// Called when [button clicked].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ActionClickedEventArgs"/> instance containing the event data.</param>
    public void OnButtonClicked(object sender, ActionClickedEventArgs e)
    {
        // Only the event arguments are checked; the handler property is an as cast, so a WorkItem
        // that does not implement ITabMicropartWorkItemHandler yields null and the call below
        // throws NullReferenceException.
        Guard.ArgumentNotNull(e, nameof(e));

        // Only the clicked action's key is forwarded; the sender is not passed on.
        TabMicropartWorkItemHandler.OnButtonClick(e.Key);
    }

    #endregion SmartPart buttons

    #region Navigation

    /// <summary>
    /// Called when navigation selection changing.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
    public void OnSelectionChanging(object sender, CancelEventArgs e)
    {
        Guard.ArgumentNotNull(e, nameof(e));

        // The same CancelEventArgs instance is passed, so a Cancel set by the handler is visible
        // to whoever raised the event.
        TabMicropartWorkItemHandler.OnSelectionChanging(e);
    }

    /// <summary>
    /// Called when [selection changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="NavigationSelectionEventArgs"/> instance containing the event data.</param>
    public void OnSelectionChanged(object sender, NavigationSelectionEventArgs e)
    {
        Guard.ArgumentNotNull(e, nameof(e));

        // Copies Category and Entry from the control's selection into a new business
        // NavigationSelection, so the handler never receives the navigation control's own
        // selection object.
        TabMicropartWorkItemHandler.OnSelectionChanged(new Interface.BusinessObjects.NavigationSelection
        {
            Category = e.NavigationSelection.Category,
            Entry = e.NavigationSelection.Entry
        });
    }

    #endregion
}
