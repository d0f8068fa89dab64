/*
 * Shares one SQL connection and one transaction per thread through thread-static fields, while
 * each handler instance remembers whether it opened the connection, began the transaction or set a
 * savepoint. The first handler on a thread gets the connection from the connection manager and
 * opens it; later handlers on the same thread reuse it. BeginTransaction starts a ReadUncommitted
 * transaction or, if one is already running, adds a savepoint. Commit and rollback act on the
 * whole transaction only in the handler that began it, and otherwise touch only that handler's
 * savepoint. Dispose rolls back whatever the handler left open and closes the connection only if
 * this handler opened it.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.Data;
using Torderel.Framework.Diagnostics;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    /// <summary>
    /// Implementation for the connection handler interface.
    /// </summary>
    /// <seealso cref="IConnectionHandler" />
    public sealed class ConnectionHandler : IConnectionHandler
    {
        /// <summary>
        /// Set to 1 by Interlocked.Exchange on the first Dispose; later calls see 1 and skip the
        /// cleanup.
        /// </summary>
        private int disposingManagedObjectsFlag;

        /// <summary>
        /// Only written, in Dispose, on every call.
        /// </summary>
        private int disposingUnmanagedObjectsFlag;

        // Flag: Opened the SqlConnection of the handler
        private readonly bool connectionOpenedByThisHandler;

        // Flag: Transaction was begun by this handler
        private bool transactionBegunByThisHandler;

        private bool TransactionBegunByThisHandler
        {
            get { return transactionBegunByThisHandler; }
        }

        /// <summary>
        /// Name of the savepoint this handler created; null or empty means it has none. Only the
        /// latest name is kept, so a second nested BeginTransaction on the same handler replaces
        /// it.
        /// </summary>
        private string savePoint;

        private bool SavePointExists
        {
            get { return !string.IsNullOrEmpty(savePoint); }
        }

        /// <summary>
        /// ThreadStatic gives each thread its own copy, so handlers on one thread share this
        /// connection and other threads never see it. It starts null on every thread and is filled
        /// in the constructor.
        /// </summary>
        [ThreadStatic]
        private static ITorderelSqlConnection _torderelSqlConnection;

        /// <summary>
        /// The transaction shared by all handlers on the current thread; null means none is
        /// running.
        /// </summary>
        [ThreadStatic]
        private static SqlTransaction _sqlTransaction;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionHandler"/> class.
        /// Opens a new connection to the database
        /// </summary>
        /// <param name="connectionManager">The database connection manager to request a connection from.</param>
        /// <param name="connectionKey">The key to request the connection by.</param>
        public ConnectionHandler(IConnectionManager connectionManager, string connectionKey)
        {
            Guard.ArgumentNotNull(connectionManager, nameof(connectionManager));
            Guard.ArgumentNotNullOrEmptyString(connectionKey, nameof(connectionKey));

            using (DmsRecorder.RecordScope(Reasons.RunningCode, ConnectionHandlerModule.ConnectionHandler, connectionKey))
            {
                // Only the first handler on a thread obtains the connection. Later handlers reuse
                // it even if they pass a different connection key.
                if (_torderelSqlConnection == null)
                {
                    _torderelSqlConnection = connectionManager.Get(connectionKey);
                }
                // A reused connection that is already open is left alone and
                // connectionOpenedByThisHandler stays false, so in Dispose only the handler that
                // opened it closes it.
                if (SqlConnection.State != System.Data.ConnectionState.Open)
                {
                    DmsRecorder.RecordInformation(Reasons.RunningCode, ConnectionHandlerModule.ConnectionHandler, "Opening Connection.");
                    SqlConnection.Open();

                    connectionOpenedByThisHandler = true;
                }
            }
        }

        #region IDispose

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Resource cleanup helper.
        /// </summary>
        /// <param name="disposing">whether managed resources should also be disposed</param>
        private void Dispose(bool disposing)
        {
            using (DmsRecorder.RecordScope(Reasons.RunningCode, ConnectionHandlerModule.Dispose))
            {
                // Exchange returns the old value, so only the first Dispose call gets 0 and runs
                // the cleanup, even if two calls race.
                if (disposing && Interlocked.Exchange(ref disposingManagedObjectsFlag, 1) == 0)
                {
                    // dispose of any uncommitted / not rolled-back transactions we started
                    if (TransactionBegunByThisHandler || SavePointExists)
                    {
                        // When no shared transaction is running any more, this check stops Dispose
                        // from rolling back a second time.
                        if (SqlTransaction != null)
                        {
                            // A nested handler with a savepoint rolls back only to that savepoint;
                            // the handler that began the transaction ends it and clears the shared
                            // field.
                            this.RollbackTransaction();
                        }
                    }

                    // Only the opener closes and disposes the connection and clears the
                    // thread-static field, so the next handler on this thread gets a fresh one.
                    if (connectionOpenedByThisHandler)
                    {
                        CloseSqlConnection(SqlConnection);
                        if (_torderelSqlConnection != null)
                        {
                            _torderelSqlConnection.Dispose();
                            _torderelSqlConnection = null;
                        }
                    }
                }

                Interlocked.Exchange(ref disposingUnmanagedObjectsFlag, 1);
            }
        }

        #endregion

        /// <summary>
        /// Reads the current thread's shared connection, so the result depends on the calling
        /// thread, not on this instance.
        /// </summary>
        public SqlConnection SqlConnection
        {
            get { return _torderelSqlConnection.Connection; }
        }

        /// <summary>
        /// Returns the current thread's transaction, including one begun by another handler, or
        /// null when none is running.
        /// </summary>
        public SqlTransaction SqlTransaction
        {
            get { return _sqlTransaction; }
        }

        /// <summary>
        /// Opens a new transaction or a new savepoint, if a transaction is already open.
        /// </summary>
        public void BeginTransaction()
        {
            using (DmsRecorder.RecordScope(Reasons.RunningCode, ConnectionHandlerModule.BeginTransaction))
            {
                //Open the transaction
                if (_sqlTransaction == null)
                {
                    // ReadUncommitted lets statements in this transaction read uncommitted changes
                    // of other sessions. Only this branch sets transactionBegunByThisHandler,
                    // which later decides who may commit or roll back the whole transaction.
                    _sqlTransaction = SqlConnection.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);
                    transactionBegunByThisHandler = true;
                }
                else
                {
                    //create savepoints, as transaction already exists
                    this.savePoint = Guid.NewGuid().ToString("N");
                    // A Guid in N format gives 32 hex digits without dashes, which serves as a
                    // unique savepoint name.
                    DmsRecorder.RecordInformation(Reasons.RunningCode, ConnectionHandlerModule.CreatingSavePoint, this.savePoint);
                    _sqlTransaction.Save(this.savePoint);
                }
            }
        }

        /// <summary>
        /// Commits the transaction or removes the savepoint (if one exists).
        /// </summary>
        public void CommitTransaction()
        {
            using (DmsRecorder.RecordScope(Reasons.RunningCode, ConnectionHandlerModule.CommitTransaction))
            {
                // A nested handler commits nothing; its work becomes permanent only when the
                // handler that began the transaction commits.
                if (TransactionBegunByThisHandler)
                {
                    CommitTransaction(SqlTransaction);

                    // The shared field is cleared so that the next BeginTransaction on this thread
                    // starts a new transaction instead of adding a savepoint.
                    _sqlTransaction.Dispose();
                    _sqlTransaction = null;
                    transactionBegunByThisHandler = false;
                }

                //make sure that an last savepoint isn't rolled back on dispose. Commit removes ALL Savepoints, so we clear it, too.
                this.savePoint = string.Empty;

            }
        }

        /// <summary>
        /// Rolls the transaction back or rolls back to the last savepoint (if one exists).
        /// </summary>
        public void RollbackTransaction()
        {
            using (DmsRecorder.RecordScope(Reasons.RunningCode, ConnectionHandlerModule.RollbackTransaction))
            {
                // A handler with a savepoint rolls back only to that point, which undoes its own
                // work while the outer transaction stays open. Example: the outer handler begins,
                // an inner handler saves point P, and the inner rollback returns to P, keeping the
                // outer work.
                if (TransactionBegunByThisHandler || SavePointExists)
                {
                    RollbackTransaction(SqlTransaction, this.savePoint);
                }

                // Only the handler that began the transaction disposes it, and later handlers on
                // this thread then start a new one.
                if (TransactionBegunByThisHandler)
                {
                    // terminate the transaction
                    _sqlTransaction.Dispose();
                    _sqlTransaction = null;
                    transactionBegunByThisHandler = false;
                }
            }
        }

        /// <summary>
        /// Closes the SQL connection.
        /// </summary>
        /// <param name="sqlConnection">The SQL connection.</param>
        private static void CloseSqlConnection(SqlConnection sqlConnection)
        {
            // The connection is closed only if it is not already closed. A failure is logged and
            // rethrown, so Dispose stops before disposing the connection wrapper.
            if (sqlConnection != null)
            {
                try
                {
                    if (sqlConnection.State != System.Data.ConnectionState.Closed)
                    {
                        sqlConnection.Close();
                    }
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(ConnectionHandlerModule.CloseSqlConnection, e);
                    throw;
                }
            }
            else
            {
                DmsRecorder.RecordWarning("sqlConnection is null", string.Empty);
            }
        }

        private static void CommitTransaction(SqlTransaction transaction)
        {
            // A null transaction is only logged as a warning, so a commit with no transaction does
            // not throw.
            if (transaction != null)
            {
                try
                {
                    transaction.Commit();
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(ConnectionHandlerModule.CommitTransaction, e);
                    throw;
                }
            }
            else
            {
                DmsRecorder.RecordWarning("transaction is null", string.Empty);
            }
        }

        private static void RollbackTransaction(SqlTransaction transaction, string savePoint)
        {
            if (transaction != null)
            {
                try
                {
                    //if no savepoint is provided, rollback the entire transaction
                    if (string.IsNullOrEmpty(savePoint))
                    {
                        // With an empty savepoint name the whole transaction is rolled back, which
                        // also ends it on the server.
                        transaction.Rollback();
                    }
                    else
                    {
                        //rollback the certain save point.
                        transaction.Rollback(savePoint);
                    }
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(ConnectionHandlerModule.RollbackTransaction, e);
                    throw;
                }
            }
            else
            {
                DmsRecorder.RecordWarning("transaction is null", string.Empty);
            }
        }
    }
}
