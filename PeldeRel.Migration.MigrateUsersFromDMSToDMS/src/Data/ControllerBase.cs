/*
 * Runs SQL text against the database of one data profile path. Every call gets a fresh connection
 * handler from the connection controller and disposes it when done. Query results pass through a
 * caller-supplied mapping function before the table is released. Non-queries and scalar queries
 * take named parameters, which are bound to the command first. The command execution service does
 * the actual execution and is resolved from the work item only once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using PeldeRel.HelperLibrary.Interface;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data
{
   [Service(typeof(IControllerBase))]
   [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
   public class ControllerBase : IControllerBase
   {
      private readonly WorkItem _workItem;
      private ICommandExecutionService _commandExecutionService;
      private bool _commandExecutionServiceInitialized;
      private IDmsConnectionController _dmsConnectionController;

      /// <summary>
      /// Resolved from the work item's services on first access and cached in the field for later
      /// calls.
      /// </summary>
      private IDmsConnectionController DmsConnectionController
      {
         get { return _dmsConnectionController ?? (_dmsConnectionController = _workItem.Services.Get<IDmsConnectionController>(true)); }
      }

      /// <summary>
      ///    Gets a instance of <see cref="ICommandExecutionService" />.
      /// </summary>
      public ICommandExecutionService CommandExecutionService
      {
         get
         {
            // EnsureInitialized with the flag and the shared lock runs the factory at most once,
            // even across threads. The flag, not a null check, marks completion.
            return LazyInitializer.EnsureInitialized(ref _commandExecutionService, ref _commandExecutionServiceInitialized, ref LockObjects.DflObjectBuilderLock,
                                                     () => _workItem.Services.Get<ICommandExecutionService>(true));
         }
      }

      [InjectionConstructor]
      [SuppressMessage("ReSharper", "UnusedMember.Local")]
      public ControllerBase([ServiceDependency] WorkItem workItem)
      {
         // No service is resolved here. Each property resolves its service on first use, so the
         // work item must hold them by then.
         _workItem = workItem;
      }

      /// <summary>
      /// Executes the given sql command text and invokes the function on the data tabel
      /// </summary>
      /// <typeparam name="T">Type of collection </typeparam>
      /// <param name="dbPath">Path to the dokAb database</param>
      /// <param name="sqlCommandText">Sql command text</param>
      /// <param name="dataTableFunction">Function which will be invoked on the data table</param>
      /// <returns>Collection of T</returns>
      public IList<T> ExecuteDataTable<T>(string dbPath, string sqlCommandText, Func<DataTable, IList<T>> dataTableFunction)
      {
         Guard.ArgumentNotNullOrEmptyString(dbPath, "dbPath");
         Guard.ArgumentNotNull(sqlCommandText, "sqlCommandText");
         Guard.ArgumentNotNull(dataTableFunction, "dataTableFunction");

         // A new connection handler per call, scoped to this using block. The handler and the
         // command are disposed as soon as the mapped list is returned, so nothing stays open
         // between calls.
         using (IConnectionHandler connectionHandler = DmsConnectionController.CreateDokAbDbConnection(dbPath))
         {
            using (var sqlCommand = new SqlCommand(sqlCommandText, connectionHandler.SqlConnection))
            {
               return InvokeFunctionOnDataTable(dataTableFunction, sqlCommand);
            }
         }
      }

      /// <summary>
      /// Executes the given non query sql command text and returns the count
      /// of the effected rows
      /// </summary>
      /// <param name="dbPath">Path to the dokAb database</param>
      /// <param name="sqlCommandText">Sql command text</param>
      /// <returns>Count of changed rows</returns>
      public int ExecuteNonQuery(string dbPath, string sqlCommandText)
      {
         // Delegates with an empty parameter set, so the command runs with no bound parameters.
         return ExecuteNonQuery(dbPath, sqlCommandText, new Dictionary<String, Object>());
      }

      public int ExecuteNonQuery(string dbPath, string sqlCommandText, Dictionary<String, Object> commandParameters)
      {
         Guard.ArgumentNotNullOrEmptyString(dbPath, "dbPath");
         Guard.ArgumentNotNull(sqlCommandText, "sqlCommandText");
         Guard.ArgumentNotNull(commandParameters, "commandParameters");

         using (IConnectionHandler connectionHandler = DmsConnectionController.CreateDokAbDbConnection(dbPath))
         {
            using (var sqlCommand = new SqlCommand(sqlCommandText, connectionHandler.SqlConnection))
            {
               // Parameters must be bound before execution. The dictionary keys are used as
               // parameter names exactly as given.
               SetValuesOnSqlCommand(sqlCommand, commandParameters);
               return CommandExecutionService.ExecuteNonQuery(sqlCommand);
            }
         }
      }

      public object ExecuteScalar(string dbPath, string sqlCommandText)
      {
         return ExecuteScalar(dbPath, sqlCommandText, new Dictionary<string, object>());
      }

      public object ExecuteScalar(string dbPath, string sqlCommandText, Dictionary<string, object> commandParameters)
      {
         Guard.ArgumentNotNullOrEmptyString(dbPath, "dbPath");
         Guard.ArgumentNotNull(sqlCommandText, "sqlCommandText");
         Guard.ArgumentNotNull(commandParameters, "commandParameters");

         using (IConnectionHandler connectionHandler = DmsConnectionController.CreateDokAbDbConnection(dbPath))
         {
            using (var sqlCommand = new SqlCommand(sqlCommandText, connectionHandler.SqlConnection))
            {
               SetValuesOnSqlCommand(sqlCommand, commandParameters);
               // The raw scalar object is returned unchanged, so callers must handle null and
               // DBNull themselves.
               return CommandExecutionService.ExecuteScalar(sqlCommand);
            }
         }
      }

      [SuppressMessage("ReSharper", "ConvertToUsingDeclaration")]
      private IList<T> InvokeFunctionOnDataTable<T>(Func<DataTable, IList<T>> dataTableFunction, SqlCommand command)
      {
         // The DataTable is disposed right after the function returns, so the function must build
         // a list that does not depend on the table staying alive.
         using (DataTable dataTable = CommandExecutionService.ExecuteDataTable(command))
         {
            return dataTableFunction.Invoke(dataTable);
         }
      }

      private static void SetValuesOnSqlCommand(SqlCommand command, Dictionary<String, Object> commandParameters)
      {
         foreach (KeyValuePair<string, object> commandParameter in commandParameters)
         {
            // AddWithValue would infer SQL Server datetime, whose range starts in 1753.
            // DateTime.MinValue (year 1) is therefore sent as datetime2 with size 8. A date in
            // 2020 takes the else branch.
            if (commandParameter.Value is DateTime && ((DateTime)commandParameter.Value).Year < MinYear)
            {
               // Outside range of System.Data.SqlDateTime, use DbDateTime2 instead:
               command.Parameters.Add(commandParameter.Key, System.Data.SqlDbType.DateTime2, DateTimeTableSize).Value = commandParameter.Value;
            }
            else
            {
               // A null value is replaced by DBNull.Value, because SqlClient treats a parameter
               // whose value is null as not supplied and the command fails.
               command.Parameters.AddWithValue(commandParameter.Key, commandParameter.Value ?? DBNull.Value);
            }
         }
      }

      /// <summary>
      /// Min year which is accepted by SqlDateTime
      /// </summary>
      private const int MinYear = 1753;

      /// <summary>
      /// Size of DbDateTime
      /// </summary>
      private const int DateTimeTableSize = 8;
   }
}
