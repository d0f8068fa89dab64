/*
 * Binds the close action of the filter update dialog to its work item. The framework injects the
 * BelegstatusFilterUpdateWorkItem as a service dependency, and the action target forwards the
 * close action to it.
 */
#region Using Directives    

using Torderel.Framework.ActionModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

#endregion

namespace PeldeRel.Configuration.Workflow.Allgemein.Status
{
    /// <summary> Der BelegstatusFilterUpdateActionContext wird benutzt für die Fensteraktionen wie z. B. das Schlieben mit dem Kreuz oder das Klick auf der Menüpunkt.
    /// </summary>
    [ActionContext("WorkItem")]
    public sealed class BelegstatusFilterUpdateActionContext
    {
        private readonly BelegstatusFilterUpdateWorkItem workItem;

        /// <summary>
        /// Erzeugt eine Instanz von BelegstatusFilterUpdateActionContext.
        /// </summary>
        /// <param name="workItem">Abhängigkeit zum BelegstatusFilterUpdateWorkItem.</param>
        public BelegstatusFilterUpdateActionContext([ServiceDependency] BelegstatusFilterUpdateWorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary> Schließt das View, das anzeigt, welche Filterregeln bei der Löschung des Belegstatus auch aktualisiert wurden. </summary>
        [ActionTarget("PeldeRel.Configuration.Presentation.BelegstatusFilterUpdateClose")]
        public void FilterUpdateClose()
        {
            // All closing logic lives in the work item; this method only forwards the action.
            workItem.Close();
        }
    }
}
