/*
 * Forms one list row: a key object, the chosen MigrationAction and the cell values in RowData,
 * ordered like the configured Columns.
 */
using System;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class ListMicropartDataEntry
    {
        public object Key { get; set; }

        public MigrationAction Action { get; set; }

        public object[] RowData { get; set; }
    }
}
