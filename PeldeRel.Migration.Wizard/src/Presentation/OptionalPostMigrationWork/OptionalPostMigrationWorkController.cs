/*
 * Connects the optional post-migration work screen to the workflow state and to actions. Two
 * state-bound properties pass their values straight into a view model that is created on first
 * use. Their change handlers run on the UI thread and reassign those properties from the new state
 * value. Link and button clicks from the view become ExecuteAction calls on the work item.
 */
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Presentation.Common;
using PeldeRel.Migration.Wizard.Presentation.OptionalPostMigrationWork.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.OptionalPostMigrationWork
{
    public class OptionalPostMigrationWorkController : Controller
    {
        private OptionalPostMigrationWorkViewModel _optionalPostMigrationWorkViewModel;
        
        /// <summary>
        /// Returns null when the work item does not implement IActionHandler.
        /// </summary>
        private IActionHandler ActionHandler
        {
            get { return WorkItem as IActionHandler; }
        }

        public OptionalPostMigrationWorkViewModel OptionalPostMigrationWorkViewModel
        {
            // Created on first access unless a view model was set earlier; once the setter
            // replaces it, both state properties read and write the new instance.
            get => _optionalPostMigrationWorkViewModel ?? (_optionalPostMigrationWorkViewModel = new OptionalPostMigrationWorkViewModel());
            set => _optionalPostMigrationWorkViewModel = value;
        }

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.OptionalPostMigrationWorkView.OptionalPostMigrationWorkContent")]
        public OptionalPostMigrationWorkContent OptionalPostMigrationWorkContent
        {
            get => OptionalPostMigrationWorkViewModel.OptionalPostMigrationWorkContent;
            set => OptionalPostMigrationWorkViewModel.SetOptionalPostMigrationWorkContent(value);
        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.OptionalPostMigrationWorkView.OptionalPostMigrationWorkContent", ThreadOption.UserInterface)]
        public void OnOptionalPostMigrationWorkContentChanged(object sender, StateChangedEventArgs args)
        {
            // A null args, or a new value of another type, sets the content to null.
            OptionalPostMigrationWorkContent = args?.NewValue as OptionalPostMigrationWorkContent;
        }

        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.OptionalPostMigrationWorkView.PostMigrationReport")]
        public PostMigrationReport PostMigrationReport
        {
            get => OptionalPostMigrationWorkViewModel.PostMigrationReport;
            set => OptionalPostMigrationWorkViewModel.SetPostMigrationReport(value);
        }

        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.OptionalPostMigrationWorkView.PostMigrationReport", ThreadOption.UserInterface)]
        public void OnPostMigrationReportChanged(object sender, StateChangedEventArgs args)
        {
            // Follows the same rule as the content handler: a missing or mistyped value sets the
            // report to null.
            PostMigrationReport = args?.NewValue as PostMigrationReport;
        }

        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The link text serves as the action key, and no parameter is passed.
            ActionHandler.ExecuteAction(e.LinkText, null);
        }

        public void OnButtonClicked(object sender, ActionClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // The key and parameter of the clicked button are passed on unchanged.
            ActionHandler.ExecuteAction(e.Key, e.Parameter);
        }
    }
}
