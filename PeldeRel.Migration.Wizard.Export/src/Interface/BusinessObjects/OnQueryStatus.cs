/*
 * Delegate type for handlers given a parent WorkItem and a CommandStatusQueryResult.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
  public delegate void OnQueryStatus(WorkItem parentWorkItem, CommandStatusQueryResult result);
}
