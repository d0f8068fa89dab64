/*
 * The tracing page of the diagnostics tool: whether the Smartfix expert log is on (state ExpertLogActivated) and the
 * tracing of the recognition service. Its view is DiagnosticView (010).
 */
using PeldeRel.Pea.Diag.Business;
using PeldeRel.Pea.Diag.Globals;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Diag.Workflow
{
    [WorkItem(typeof(IDiagnosticWorkItem))]
    public class DiagnosticWorkItem : DiagWorkItemBase, IDiagnosticWorkItem
    {
        public DiagnosticWorkItem()
            : base(typeof(IDiagnosticWorkItem), SmartPartKeys.DiagnosticView)
        {
        }

        private IDDAManager DdaManager => this.Services.Get<IDDAManager>(true);

        protected override void LoadState()
        {
            this.State[StateKeys.ExpertLogActivated] = this.DdaManager.IsExpertLogActivated();
        }

        public void SetTracing(string traceLevel, bool includeCategories, bool isExpertLogActivated)
        {
            this.DdaManager.SetTracing(traceLevel, includeCategories, isExpertLogActivated);
            this.State[StateKeys.ExpertLogActivated] = isExpertLogActivated;
        }
    }
}
