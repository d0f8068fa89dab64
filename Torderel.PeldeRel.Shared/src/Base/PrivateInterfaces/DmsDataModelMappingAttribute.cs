/*
 * Attribute that binds one data-object property to a single, required database column name, with
 * an optional DefaultIfNull value carried along for readers of the attribute.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
	using System;

	/// <summary>
	/// Needed to determine table mappings
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public sealed class DmsDataModelMappingAttribute : Attribute
	{
		#region Public

		public DmsDataModelMappingAttribute(string columnName)
		{
			// An empty name is rejected just like null, both with ArgumentNullException, so
			// ColumnName is never null or empty after construction.
			if (string.IsNullOrEmpty(columnName))
			{
				throw new ArgumentNullException("columnName", "columnName is <null> or empty!");
			}

			this.ColumnName = columnName;
		}

		#region Properties

		/// <summary>
		/// Database column name
		/// </summary>
		public string ColumnName { get; private set; }
		public object DefaultIfNull { get; set; } 

		#endregion

		#endregion
	}
} //ns
