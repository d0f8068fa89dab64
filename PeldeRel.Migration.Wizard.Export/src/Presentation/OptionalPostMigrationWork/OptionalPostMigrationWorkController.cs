/*
 * Connects the optional post-migration view to the wizard state and to action handling. Two
 * state-bound properties pass their values straight into a lazily created view model. State
 * changes for the same keys are handled on the user interface thread by reassigning those
 * properties. Link and button clicks are forwarded as actions to the work item, which has to
 * implement IActionHandler.
 */
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWork.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWork
{
    public class OptionalPostMigrationWorkController : Controller
    {
        /// <summary>
        /// This is null when the work item does not implement IActionHandler, in which case both
        /// click handlers throw a NullReferenceException.
        /// </summary>
        private IActionHandler ActionHandler => WorkItem as IActionHandler;
        
        private OptionalPostMigrationWorkViewModel _optionalPostMigrationWorkViewModel;
        public OptionalPostMigrationWorkViewModel OptionalPostMigrationWorkViewModel
        {
            // The view model is created on first access, so the state properties can be read or
            // set before any view model is assigned.
            get { return _optionalPostMigrationWorkViewModel ?? (_optionalPostMigrationWorkViewModel = new OptionalPostMigrationWorkViewModel()); }
            set { _optionalPostMigrationWorkViewModel = value; }
        }

        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OptionalPostMigrationWorkView.OptionalPostMigrationWorkContent")]
        public OptionalPostMigrationWorkContent OptionalPostMigrationWorkContent
        {
            get { return OptionalPostMigrationWorkViewModel.OptionalPostMigrationWorkContent; }
            set { OptionalPostMigrationWorkViewModel.SetOptionalPostMigrationWorkContent(value); }
        }

        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OptionalPostMigrationWorkView.OptionalPostMigrationWorkContent", ThreadOption.UserInterface)]
        public void OnOptionalPostMigrationWorkContentChanged(object sender, StateChangedEventArgs args)
        {
            // A null argument, or a value of another type, reaches the view model as null.
            OptionalPostMigrationWorkContent = (args?.NewValue as OptionalPostMigrationWorkContent);
        }

        [State("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OptionalPostMigrationWorkView.PostMigrationReport")]
        public PostMigrationReport PostMigrationReport
        {
            get { return OptionalPostMigrationWorkViewModel.PostMigrationReport; }
            set { OptionalPostMigrationWorkViewModel.SetPostMigrationReport(value); }
        }

        [StateChanged("PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OptionalPostMigrationWorkView.PostMigrationReport", ThreadOption.UserInterface)]
        public void OnPostMigrationReportChanged(object sender, StateChangedEventArgs args)
        {
            PostMigrationReport = args?.NewValue as PostMigrationReport;
        }

        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The link text itself serves as the action key, and no parameter is passed.
            ActionHandler.ExecuteAction(e.LinkText, null);
        }

        public void OnButtonClicked(object sender, ActionClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // Button clicks carry both an action key and a parameter, and both are passed on.
            ActionHandler.ExecuteAction(e.Key, e.Parameter);
        }
    }
}
