/*
 * Attribute for a data-object property that lists several database column names, plus optional
 * foreign keys, so that one property can be tied to more than one column.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
	using System;
    using System.Collections.Generic;

    /// <summary>
    /// Needed to determine additional table mappings for identification purposes
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DmsDataModelMappingsAttribute : Attribute
    {
		#region Public

        public DmsDataModelMappingsAttribute(params string[] columnNames)
        {
            // The params array is stored as given. With no arguments, ColumnNames is an empty
            // array. Unlike the single-column attribute, no name is checked for null or empty.
            this.ColumnNames = columnNames;
        }

		#region Properties

		/// <summary>
		/// Database column name
		/// </summary>
		public IEnumerable<string> ColumnNames { get; private set; }

		/// <summary>
		/// In case of mapping mostly only one foreign key is required.
		/// Engineers sometimes have to use complicated data models which needed
		/// a list of foreign keys.
		/// </summary>
		public string[] ForeignKeys { get; set; } 

		#endregion

		#endregion
    }
} //ns
