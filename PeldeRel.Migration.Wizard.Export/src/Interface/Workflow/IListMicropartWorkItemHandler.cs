/*
 * List handler that takes the current selection as a HashSet of objects and applies a
 * MigrationAction to the selected entries.
 */
using System.Collections.Generic;

using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Interface.Workflow
{
  public interface IListMicropartWorkItemHandler : IActionHandler
  {
    void UpdateSelectedEntries(HashSet<object> selectedEntries);

    void PerformActionOnSelectedEntries(MigrationAction migrationAction);
  }
}
