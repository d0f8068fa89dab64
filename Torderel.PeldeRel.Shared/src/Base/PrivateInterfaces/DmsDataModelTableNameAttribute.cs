/*
 * Attribute placed once on a data-object class to give the name of the database table it maps to.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
	using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class DmsDataModelTableNameAttribute : Attribute
    {
        public DmsDataModelTableNameAttribute(string tableName)
        {
            // Null and empty names both throw ArgumentNullException, so a constructed attribute
            // always carries a non-empty TableName.
            if(string.IsNullOrEmpty(tableName)) { throw new ArgumentNullException("tableName", "tableName is <null> or empty."); }

            this.TableName = tableName;
        }

        /// <summary>
        /// Name of the table in the database.
        /// </summary>
        public string TableName { get; private set; }
    }
} //ns
