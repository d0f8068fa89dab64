/*
 * Callback for a command status query. It returns void, so it can answer only through its
 * arguments.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public delegate void OnQueryStatus(WorkItem parentWorkItem, CommandStatusQueryResult result);
}
