/*
 * Declares one open SqlConnection with its current SqlTransaction; the transaction is started,
 * committed or rolled back through this handle, and everything is released by Dispose.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services.Data
{
    using System;
    using System.Data.SqlClient;

    /// <summary>
    /// Commands run on SqlConnection while a transaction is open must be given SqlTransaction, or
    /// ADO.NET refuses to execute them.
    /// </summary>
    public interface IConnectionHandler : IDisposable
    {
        /// <summary>
        /// Gets the currently opened connection.
        /// </summary>
        SqlConnection SqlConnection { get; }

        /// <summary>
        /// Gets the currently opened transaction.
        /// </summary>
        SqlTransaction SqlTransaction { get; }

        /// <summary>
        /// Starts a new transaction.
        /// </summary>
        void BeginTransaction();

        /// <summary>
        /// Commits a existing transaction (no rollback possible).
        /// </summary>
        void CommitTransaction();

        /// <summary>
        /// Rolls back a existing transaction.
        /// </summary>
        void RollbackTransaction();
    }
}
