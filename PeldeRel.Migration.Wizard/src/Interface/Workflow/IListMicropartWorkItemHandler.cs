/*
 * Extends IActionHandler with list selection. Selected entries arrive as a HashSet, so duplicates
 * collapse. PerformActionOnSelectedEntries takes only a MigrationAction, not the entries
 * themselves.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Interface.Workflow
{
    public interface IListMicropartWorkItemHandler : IActionHandler
    {
        void UpdateSelectedEntries(HashSet<object> selectedEntries);

        void PerformActionOnSelectedEntries(MigrationAction migrationAction);
    }
}
