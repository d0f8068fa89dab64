/*
 * Fills the optional post-migration work view with its content text and the current post-migration
 * report. OnBuiltUp subscribes to the report work item and writes both values into the view state.
 * Each later report change replaces only the report entry, taking the value from the report work
 * item rather than from the handler's argument.
 */
namespace PeldeRel.Migration.Wizard.Workflow
{
    using PeldeRel.Migration.Wizard.Interface;
    using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Interface.Business;

    public class OptionalPostMigrationWorkWorkItem : SmartPartWorkItemBase
    {
        private ITextsManager _textsManager;

        /// <inheritdoc/>
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Presentation.OptionalPostMigrationWorkView";

        private ITextsManager TextsManager
        {
            get { return _textsManager ?? (_textsManager = this.Services.Get<ITextsManager>(true)); }
        }

        /// <inheritdoc/>
        protected override void OnPostMigrationReportChanged(PostMigrationReport postMigrationReport)
        {
            base.OnPostMigrationReportChanged(postMigrationReport);

            this.State[StateKeys.OptionalPostMigrationWorkView.PostMigrationReport] = this.PostMigrationReportWorkItem.Report;
        }

        /// <inheritdoc/>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            SubscribeToReportChanges(this.PostMigrationReportWorkItem);

            // The content text is read once here and is not refreshed by report changes.
            this.State[StateKeys.OptionalPostMigrationWorkView.OptionalPostMigrationWorkContent] = TextsManager.GetOptionalPostMigrationWorkContent();
            this.State[StateKeys.OptionalPostMigrationWorkView.PostMigrationReport] = this.PostMigrationReportWorkItem.Report;
        }
    }
}
