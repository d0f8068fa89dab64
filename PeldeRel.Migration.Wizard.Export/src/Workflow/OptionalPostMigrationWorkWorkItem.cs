/*
 * Feeds the optional post-migration work view. At build-up it places the optional work content
 * from the texts manager and the current post-migration report into view state. On each
 * post-migration report change it refreshes the report entry.
 */
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using Torderel.Framework.PresentationModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Represents ps-smartpart OptionalPostMigrationWorkWorkItem
    /// </summary>
    public class OptionalPostMigrationWorkWorkItem : SmartPartWorkItemBase
    {
        private ITextsManager _textsManager;

        /// <summary>
        /// Looked up on first use and cached in the field.
        /// </summary>
        private ITextsManager TextsManager => _textsManager ?? (_textsManager = Services.Get<ITextsManager>(true));

        /// <summary>
        /// gets the key of the SmartPart.
        /// </summary>
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWorkView";

        /// <summary>
        /// Is called when the post migration state changes
        /// </summary>
        /// <param name="postMigrationReport">The post migration report</param>
        protected override void OnPostMigrationReportChanged(Interface.BusinessObjects.PostMigrationReport postMigrationReport)
        {
            base.OnPostMigrationReportChanged(postMigrationReport);
            // Stores PostMigrationReportWorkItem.Report rather than the argument, so the view gets
            // the report the work item holds now.
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OptionalPostMigrationWorkView.PostMigrationReport"] = PostMigrationReportWorkItem.Report;
        }

        /// <summary>
        /// is called when the class and sub items have been built up
        /// </summary>
        /// <param name="id">The id of the work item.</param>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            SubscribeToReportChanges<Interface.BusinessObjects.PostMigrationReport>(PostMigrationReportWorkItem);
            // The content text is read only once here; later report changes refresh only the
            // report entry.
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OptionalPostMigrationWorkView.OptionalPostMigrationWorkContent"] = TextsManager.GetOptionalPostMigrationWorkContent();
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.OptionalPostMigrationWorkView.PostMigrationReport"] = PostMigrationReportWorkItem.Report;
        }
    }
}
