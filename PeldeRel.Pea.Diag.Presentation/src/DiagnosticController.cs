/*
 * Holds tracing options and hands them to the diagnostic work item. The work item is taken from
 * WorkItem.Services on first use and cached. IsExpertLogActivated mirrors the shared
 * "ExpertLogActivated" state, which a handler updates on the UI thread.
 */
using System.ComponentModel;

using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

using PeldeRel.Pea.Diag.Workflow;

namespace PeldeRel.Pea.Diag.Presentation
{
    public sealed class DiagnosticController : Controller, INotifyPropertyChanged
    {
        private IDiagnosticWorkItem diagnosticWorkItem;

        public event PropertyChangedEventHandler PropertyChanged;

        internal string TraceLevel
        {
            get;
            set;
        }

        internal bool IncludeCategories
        {
            get;
            set;
        }

        [State("ExpertLogActivated")]
        internal bool IsExpertLogActivated
        {
            get;
            set;
        }

        private IDiagnosticWorkItem DiagnosticWorkItem
        {
            get
            {
                return this.diagnosticWorkItem ?? (this.diagnosticWorkItem = WorkItem.Services.Get<IDiagnosticWorkItem>());
            }
        }

        public void SetTracing()
        {
            DiagnosticWorkItem.SetTracing(TraceLevel, IncludeCategories, IsExpertLogActivated);
        }

        [StateChanged("ExpertLogActivated", ThreadOption.UserInterface)]
        public void OnActiveDdaCcsChanged(object sender, StateChangedEventArgs e)
        {
            // Ignores null arguments and non-boolean values, which keeps the previous flag.
            if (e != null && (e.NewValue is bool))
            {
                IsExpertLogActivated = (bool)e.NewValue;
            }
        }
    }
}
