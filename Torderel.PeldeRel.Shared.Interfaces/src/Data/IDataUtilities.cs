/*
 * Declares one helper that returns SQL condition text for a given table. Callers join that text
 * into their own statement rather than pass it as a query parameter.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services.Data
{
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    public interface IDataUtilities
    {
        /// <summary>
        /// Builds a conditional string that checks that the current user has access to the relevant record.
        /// </summary>
        /// <param name="tableName">The name of the table to check </param>
        /// <returns>A string for a SQL statement</returns>
        string CurrentUserConditionalString(string tableName);
    }
}
