/*
 * Connects the inspection step's view model to shared state and to the workflow. Two properties
 * are bound to state keys. Reads come from the view model, and writes go through the view model's
 * setter methods, including writes made by the change handlers on the UI thread. Clicks on actions
 * are passed on to the work item as an action handler.
 */
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using PeldeRel.Migration.Wizard.Presentation.Inspection.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Presentation.Inspection
{
    public class InspectionController : Controller
    {
        #region service dependencies

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        [ServiceDependency]
        public INavigationStateWorkItem NavigationStateWorkItem { get; set; }

        #endregion

        #region fields

        private InspectionViewModel _inspectionViewModel;

        #endregion

        #region properties

        public InspectionViewModel InspectionViewModel
        {
            // Created on first access from the injected services, so it should not be read before
            // they are set. A view model assigned through the setter replaces it.
            get => _inspectionViewModel ?? (_inspectionViewModel = new InspectionViewModel(ResourceDataManager, NavigationStateWorkItem));
            set => _inspectionViewModel = value;
        }


        /// <summary>
        /// Null when the work item does not implement IActionHandler.
        /// </summary>
        private IActionHandler ActionHandler => WorkItem as IActionHandler;

        #endregion

        #region inspections content

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.InspectionView.InspectionsContent")]
        public InspectionsContent InspectionsContent
        {
            get => InspectionViewModel.InspectionsContent;
            set => InspectionViewModel.SetInspectionsContent(value);
        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.InspectionView.InspectionsContent", ThreadOption.UserInterface)]
        public void OnInspectionsContentChanged(object sender, StateChangedEventArgs args)
        {
            // A new value of any other type becomes null through the as cast and is passed on to
            // the view model as null.
            InspectionsContent = args?.NewValue as InspectionsContent;
        }

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.InspectionView.InspectionStates")]
        public IList<InspectionState> InspectionStates
        {
            get => InspectionViewModel.InspectionStates;
            set => InspectionViewModel.SetInspectionStates(value);
        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.InspectionView.InspectionStates", ThreadOption.UserInterface)]
        public void OnInspectionStatesChanged(object sender, StateChangedEventArgs args)
        {
            // The same cast rule applies: a value that is not an IList of InspectionState reaches
            // the view model as null.
            InspectionStates = args?.NewValue as IList<InspectionState>;
        }

        #endregion

        public void OnActionClicked(object sender, ActionClickedEventArgs eventArgs)
        {
            Guard.ArgumentNotNull(eventArgs, nameof(eventArgs));

            // Forwards the clicked key and its parameter unchanged, and the handler decides what
            // to run.
            ActionHandler.ExecuteAction(eventArgs.Key, eventArgs.Parameter);
        }
    }
}
