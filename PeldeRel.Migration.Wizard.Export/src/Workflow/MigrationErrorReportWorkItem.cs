/*
 * Holds the migration error report, using the generic report base with a fixed update message
 * topic and fetching the report through CommunicationWorkItem. It also passes additions to and
 * removals from the migration action list straight to CommunicationWorkItem.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Work item for manger of migration error report.
    /// </summary>
    public class MigrationErrorReportWorkItem : ReportBaseWorkItem<MigrationErrorReport>
    {
        /// <summary>
        /// Gets the message topic, which should be updated.
        /// </summary>
        protected override string MessageTopic
        {
            // Fixed topic string handed to the base class for this report's update messages.
            get { return "LAN:/torderel/dms/migration/errors/update"; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        [InjectionConstructor]
        public MigrationErrorReportWorkItem([ServiceDependency] IMessagingManager messagingManager)
            : base(messagingManager)
        {
        }

        /// <summary>
        /// See <see cref="IMigrationErrorHandler.AddDocumentsToMigrationActionList" />
        /// </summary>
        public void AddDocumentsToMigrationActionList(IList<MigrationDocument> documentsToAdd)
        {
            // The cached report is not refreshed by this call or by the removal below.
            CommunicationWorkItem.AddDocumentsToMigrationActionList(documentsToAdd);
        }

        /// <summary>
        /// See <see cref="IMigrationErrorHandler.RemoveDocumentsFromMigrationActionList" />
        /// </summary>
        public void RemoveDocumentsFromMigrationActionList(IList<MigrationDocument> documentsToRemove)
        {
            CommunicationWorkItem.RemoveDocumentsFromMigrationActionList(documentsToRemove);
        }

        /// <summary>
        /// Gets the migration error report.
        /// </summary>
        /// <returns>The current <see cref="MigrationErrorReport" />.</returns>
        protected override MigrationErrorReport GetReport()
        {
            // Asks CommunicationWorkItem for a fresh report on every call; nothing is cached
            // locally.
            return CommunicationWorkItem.GetMigrationErrorReport();
        }
    }
}
