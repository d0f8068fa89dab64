using System.Reflection;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Describes the mapping of a property to a table column.
    /// </summary>
    public struct DataMappingInfo
    {
        /// <summary>
        /// Gets or sets the mapped property.
        /// </summary>
        public PropertyInfo Property { get; set; }

        /// <summary>
        /// Gets or sets the table name.
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// Gets or sets the column name.
        /// </summary>
        public string ColumnName { get; set; }
    }
}
