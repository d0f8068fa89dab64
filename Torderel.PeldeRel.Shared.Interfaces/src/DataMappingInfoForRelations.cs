using System.Collections.Generic;
using System.Reflection;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Describes the mapping of a property to a related table.
    /// </summary>
    public struct DataMappingInfoForRelations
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
        /// Gets or sets the column names.
        /// </summary>
        public IEnumerable<string> ColumnNames { get; set; }

        /// <summary>
        /// Gets or sets the foreign keys.
        /// </summary>
        public IEnumerable<string> ForeignKeys { get; set; }
    }
}
