/*
 * Gives the shared report base what it needs for the post-migration report: the message topic
 * whose updates concern this report and a way to fetch the current report.
 */
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Wizard.Workflow
{
    public class PostMigrationReportWorkItem : ReportBaseWorkItem<PostMigrationReport>
    {
        /// <inheritdoc />
        protected override string MessageTopic
        {
            get { return "LAN:/torderel/dms/migration/postMigration/update"; }
        }

        /// <inheritdoc />
        [InjectionConstructor]
        public PostMigrationReportWorkItem([ServiceDependency] IMessagingManager messagingManager)
            : base(messagingManager)
        {
        }

        /// <inheritdoc />
        protected override PostMigrationReport GetReport()
        {
            // Fetched through the communication work item each time the base asks for the report.
            return this.CommunicationWorkItem.GetPostMigrationReport();
        }
    }
}
