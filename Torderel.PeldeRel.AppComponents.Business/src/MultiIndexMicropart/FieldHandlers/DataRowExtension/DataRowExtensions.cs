/*
 * A data row's value in a named column, null where the row, the column or the value is missing.
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers.DataRowExtension
{
    using System.Data;

    public static class DataRowExtensions
    {
        public static object GetValue(this DataRow row, string columnName)
            => row != null && !string.IsNullOrEmpty(columnName) && row.Table.Columns.Contains(columnName) && !row.IsNull(columnName)
                ? row[columnName]
                : null;
    }
}
