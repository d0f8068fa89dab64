/*
 * Supplies the delta-migration update topic and the fetch call for the generic report base.
 * GetReport asks CommunicationWorkItem for a fresh delta migration report on every call.
 */
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    public class DeltaMigrationReportWorkItem : ReportBaseWorkItem<DeltaMigrationReport>
    {
        #region Constructor

        public DeltaMigrationReportWorkItem(IMessagingManager messagingManager) : base(messagingManager)
        {
        }
        #endregion

        protected override string MessageTopic => "LAN:/torderel/dms/migration/delta/update";

        protected override DeltaMigrationReport GetReport()
        {
            return CommunicationWorkItem.GetDeltaMigrationReport();
        }
    }
}
