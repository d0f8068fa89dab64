/*
 * Declares the database access the matching code relies on: getting a SqlConnection and running a
 * SqlCommand built by the caller, either returning rows in a DataTable or returning the number of
 * affected records.
 */
using System.Data;
using System.Data.SqlClient;

namespace PeldeRel.Pea.MatchingData.Data
{
    /// <summary>
    /// Callers pass a fully built SqlCommand: use ExecuteDataTable when rows are needed and
    /// ExecuteQuery when only the record count matters.
    /// </summary>
    public interface IDbConnectionController
    {
        /// <summary>
        /// Gets the <see cref="SqlConnection"/> to the database.
        /// </summary>
        /// <returns>A <see cref="SqlConnection"/> object.</returns>
        SqlConnection GetDbConnection();

        /// <summary>
        /// Executes the <see cref="SqlCommand"/> as SQL query with a resulting <see cref="DataTable"/>.
        /// </summary>
        /// <param name="sqlCommand">The <see cref="SqlCommand"/> to execute.</param>
        /// <returns>A result <see cref="DataTable"/> object.</returns>
        DataTable ExecuteDataTable(SqlCommand sqlCommand);

        /// <summary>
        /// Executes a <see cref="SqlCommand"/> as SQL query with a returning int value for executed records.
        /// </summary>
        /// <param name="sqlCommand">The <see cref="SqlCommand"/> to execute.</param>
        /// <returns>An integer value for the executed records.</returns>
        int ExecuteQuery(SqlCommand sqlCommand);
    }
}
