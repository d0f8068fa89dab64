/*
 * The configuration page of the diagnostics tool: the recognition service's configuration table as state
 * ConfigDictionary; when the table's data changed, the changed rows are written to the service and DdaConfigSaved
 * says whether every write worked. Its view is DdaConfigView (010).
 */
using System.Data;
using PeldeRel.Pea.Diag.Business;
using PeldeRel.Pea.Diag.Globals;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Diag.Workflow
{
    [WorkItem(typeof(IDdaConfigWorkItem))]
    public class DdaConfigWorkItem : DiagWorkItemBase, IDdaConfigWorkItem
    {
        public DdaConfigWorkItem()
            : base(typeof(IDdaConfigWorkItem), SmartPartKeys.DdaConfigView)
        {
        }

        private IDDAManager DdaManager => this.Services.Get<IDDAManager>(true);

        protected override void LoadState()
        {
            this.State[StateKeys.ConfigDictionary] = this.DdaManager.GetConfigDictionary();
        }

        public void ConfigTableDataChanged()
        {
            var table = this.State[StateKeys.ConfigDictionary] as DataTable;
            var saved = true;
            foreach (DataRow row in table?.Select(null, null, DataViewRowState.ModifiedCurrent) ?? new DataRow[0])
            {
                saved &= this.DdaManager.SetConfigValue((string)row["Key"], row["Value"] as string);
            }

            table?.AcceptChanges();
            this.State[StateKeys.DdaConfigSaved] = saved;
        }
    }
}
