/*
 * Supplies the update topic name and the fetch call that the generic report base works with.
 * GetReport asks CommunicationWorkItem for a fresh export result report each time it runs.
 */
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    public class ExportResultReportWorkItem : ReportBaseWorkItem<ExportResultReport>
    {
        #region Constructor

        public ExportResultReportWorkItem(IMessagingManager messagingManager) : base(messagingManager)
        {
        }
        #endregion

        protected override string MessageTopic => "LAN:/torderel/dms/export/state/update";

        protected override ExportResultReport GetReport()
        {
            return CommunicationWorkItem.GetExportResultReport();
        }
    }
}
