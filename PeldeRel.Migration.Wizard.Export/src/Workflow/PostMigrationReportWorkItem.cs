/*
 * Supplies post-migration reports to the shared report base. It passes the messaging manager to
 * the base, names the update topic through MessageTopic, and fetches the report itself through
 * CommunicationWorkItem.
 */
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// PostMigration Report.
    /// </summary>
    public class PostMigrationReportWorkItem : ReportBaseWorkItem<PostMigrationReport>
    {
        /// <summary>
        /// gets the message topic.
        /// </summary>
        protected override string MessageTopic => "LAN:/torderel/dms/migration/postMigration/update";

        /// <summary>
        /// Initializes a new instance of the <see cref="PostMigrationReportWorkItem"/> class
        /// </summary>
        /// <param name="messagingManager">The messaging manager.</param>
        [InjectionConstructor]
        public PostMigrationReportWorkItem([ServiceDependency] IMessagingManager messagingManager)
            : base(messagingManager)
        {
        }

        /// <summary>
        /// gets the postMigrationReport from the communication work item.
        /// </summary>
        /// <returns>The post migration report.</returns>
        protected override PostMigrationReport GetReport()
        {
            // Delegates to the communication work item with no caching here, so each call asks for
            // the report again.
            return CommunicationWorkItem.GetPostMigrationReport();
        }
    }
}
