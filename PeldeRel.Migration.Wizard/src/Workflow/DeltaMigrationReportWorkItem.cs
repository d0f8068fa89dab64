/*
 * Supplies the catch-up migration report by delegating the fetch to CommunicationWorkItem. The
 * base class uses the topic name and the fetch method.
 */
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Workflow
{
    public class DeltaMigrationReportWorkItem : ReportBaseWorkItem<DeltaMigrationReport>
    {
        public DeltaMigrationReportWorkItem(IMessagingManager messagingManager)
            : base(messagingManager)
        {

        }

        protected override string MessageTopic => "LAN:/torderel/dms/migration/delta/update";

        protected override DeltaMigrationReport GetReport()
        {
            // Each call asks the communication work item again; nothing is cached here.
            return CommunicationWorkItem.GetDeltaMigrationReport();
        }
    }
}
