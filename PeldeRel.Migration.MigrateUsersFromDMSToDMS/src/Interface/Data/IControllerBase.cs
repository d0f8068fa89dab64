/*
 * Generic data-access contract where each call names its own database path, so one implementation
 * can serve source and destination databases.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data
{
    public interface IControllerBase
    {
        /// <summary>
        /// The caller supplies the function that turns the raw DataTable into a typed list, keeping
        /// row mapping out of the executor.
        /// </summary>
        IList<T> ExecuteDataTable<T>(string dbPath, string sqlCommandText, Func<DataTable, IList<T>> dataTableFunction);

        int ExecuteNonQuery(string dbPath, string sqlCommandText);

        int ExecuteNonQuery(string dbPath, string sqlCommandText, Dictionary<string, object> commandParameters);

        object ExecuteScalar(string dbPath, string sqlCommandText);

        object ExecuteScalar(string dbPath, string sqlCommandText, Dictionary<string, object> commandParameters);
    }
}
