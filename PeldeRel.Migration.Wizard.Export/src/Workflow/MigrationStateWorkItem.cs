/*
 * Drives the wizard step that shows the migration's current state. Build-up subscribes to
 * migration report changes and puts the migration errors content and the current report into
 * State; each later push replaces only the report entry. The errors content is fetched from
 * ITextsManager once and cached, as is the service itself.
 */
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Export.Business;
using PeldeRel.Migration.Wizard.Export.Presentation;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Presentation.ObjectBuilder;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Work item for the migration state step within the migration wizard.
    /// </summary>
    public class MigrationStateWorkItem : SmartPartWorkItemBase
    {
        private MigrationErrorsContent _migrationErrorsContent;

        private ITextsManager _textsManager;
        
        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.SmartPartKey" />
        /// </summary>
        protected override string SmartPartKey
        {
            get { return "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView"; }
        }

        /// <summary>
        /// Gets the migration error content.
        /// </summary>
        public MigrationErrorsContent MigrationErrorsContent
        {
            get
            {
                // Loaded on first access and then reused, so the texts service is asked again only
                // if it returned null.
                return _migrationErrorsContent ??
                    (_migrationErrorsContent = TextsManager.GetMigrationErrorsContent());
            }
        }

        private ITextsManager TextsManager
        {
            get { return _textsManager ?? (_textsManager = Services.Get<ITextsManager>(true)); }
        }
        
        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.OnMigrationReportChanged" />
        /// </summary>
        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            // Overwrites the report entry with each pushed report so the view follows progress.
            State[StateKeys.MigrationStateView.MigrationReport] = migrationReport;
        }

        /// <summary>
        /// See <see cref="SmartPartWorkItemBase.OnBuiltUp" />
        /// </summary>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            // Subscribing makes later pushes reach OnMigrationReportChanged; the lines below seed
            // the view with the report as it is now.
            SubscribeToReportChanges(MigrationReportWorkItem);
            State[StateKeys.MigrationSummaryView.MigrationErrorsContent] = MigrationErrorsContent;
            State[StateKeys.MigrationStateView.MigrationReport] = MigrationReportWorkItem.Report;
        }
    }
}
