/*
 * Keeps the inspection view model in step with two shared state keys and passes clicked actions on
 * to the work item. The view model is created on first access from the injected services, so
 * injection must happen before any state value is read or written. Values for either key, whether
 * set directly or delivered by change events on the user interface thread, go through the property
 * setters into the view model's Set methods. Reading either property returns the view model's
 * current value, so the view model holds the data and the controller keeps no copy.
 */
using System.Collections.Generic;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Presentation.Inspection.ViewModels;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Presentation.ListMicropart;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Inspection
{
  /// <summary>
  /// The inspection controller, manages the interaction with the inspection.
  /// </summary>
  public class InspectionController : Controller
  {
    #region Fields

    /// <summary>
    /// The inspection view model.
    /// </summary>
    private InspectionViewModel _inspectionViewModel;

    #endregion

    #region Selectors

    /// <summary>
    /// Gets the service object of the action handler.
    /// </summary>
    private IActionHandler ActionHandler
    {
      get
      {
        // The as cast gives null when the work item does not implement IActionHandler, so
        // OnActionClicked needs a work item that does.
        return WorkItem as IActionHandler;
      }
    }

    #endregion

    #region Services

    /// <summary>
    /// Gets or sets the resource data manager.
    /// </summary>
    /// <value>The resources data manager.</value>
    [ServiceDependency]
    public IResourceDataManager ResourceDataManager { get; set; }

    /// <summary>
    /// Gets or sets the navigation state <see cref="INavigationStateWorkItem">work item</see>.
    /// </summary>
    [ServiceDependency]
    public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

    #endregion

    #region Properties

    /// <summary>
    /// The Inspection view model
    /// </summary>
    public InspectionViewModel InspectionViewModel
    {
      get
      {
        // The services are passed to the view model's constructor only here, on first access, so
        // they must already be injected by then.
        return _inspectionViewModel ??
               (_inspectionViewModel = new InspectionViewModel(ResourceDataManager, NavigationStateWorkItem));
      }

      set
      {
        // After a replacement, later state values and reads go to the new instance.
        _inspectionViewModel = value;
      }
    }

    /// <summary>
    /// Gets the inspections content.
    /// </summary>
    [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.InspectionView.InspectionsContent")]
    public InspectionsContent InspectionsContent
    {
      get
      {
        return InspectionViewModel.InspectionsContent;
      }

      set
      {
        InspectionViewModel.SetInspectionsContent(value);
      }
    }

    /// <summary>
    /// Handles changes in the inspections content state key.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="args">Event information.</param>
    [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.InspectionView.InspectionsContent", ThreadOption.UserInterface)]
    public void OnInspectionsContentChanged(object sender, StateChangedEventArgs args)
    {
      // A null args or a new value of another type becomes null, which is passed on to the view
      // model.
      InspectionsContent = args?.NewValue as InspectionsContent;
    }

    /// <summary>
    /// Gets the states of the inspection.
    /// </summary>
    [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.InspectionView.InspectionStates")]
    public IList<InspectionState> InspectionStates
    {
      get
      {
        return InspectionViewModel.InspectionStates;
      }

      set
      {
        InspectionViewModel.SetInspectionStates(value);
      }
    }

    /// <summary>
    /// Handles changes in the inspection states state key.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="args">Event information.</param>
    [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.InspectionView.InspectionStates", ThreadOption.UserInterface)]
    public void OnInspectionStatesChanged(object sender, StateChangedEventArgs args)
    {
      // The as cast accepts only an IList of InspectionState; anything else, or a null args,
      // passes null to the view model.
      InspectionStates = args?.NewValue as IList<InspectionState>;
    }

    /// <summary>
    /// Handles the Action Click in the navigation.
    /// </summary>
    /// <param name="sender">The sender object, source of the event.</param>
    /// <param name="eventArgs">The <see cref="ActionClickedEventArgs"/> instance containing the event data.</param>
    public void OnActionClicked(object sender, ActionClickedEventArgs eventArgs)
    {
      // Rejects null event data before its key and parameter are read.
      Guard.ArgumentNotNull(eventArgs, "eventArgs");

      // Key and parameter are passed unchanged; this controller does not interpret them.
      ActionHandler.ExecuteAction(eventArgs.Key, eventArgs.Parameter);
    }

    #endregion
  }
}
