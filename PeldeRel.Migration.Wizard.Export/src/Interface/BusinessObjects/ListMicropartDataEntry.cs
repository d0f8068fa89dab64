// The export wizard's own copy of 028's ListMicropartDataEntry (each wizard builds with its own business objects).
/*
 * Forms one list row: a key object, the chosen MigrationAction and the cell values in RowData,
 * ordered like the configured Columns.
 */
using System;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class ListMicropartDataEntry
    {
        public object Key { get; set; }

        public MigrationAction Action { get; set; }

        public object[] RowData { get; set; }
    }
}
