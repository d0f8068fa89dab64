/*
 * Wraps the low-level archive application's query calls so that each table query, SQL statement
 * and document lookup runs inside a recording scope. The scope notes the call's arguments and
 * whether a result came back. The application object is fetched lazily from
 * SaperionComApi.Application on first use and cached in a field that all methods share. Disposing
 * releases that object and clears the field, so a later call would fetch it again.
 */
namespace Torderel.PeldeRel.Shared.Saperion.HighLevel.Api
{
    using System;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
    using Torderel.PeldeRel.Shared.Saperion.LowLevel.Api;

    /// <summary>
    /// This file handles the communication with the Saperion queries module.
    /// </summary>
    [DmsService( typeof( ISaperionQueries ) )]
    public class SaperionQueries
        : ISaperionQueries, IDisposable
    {
        /// <summary>
        /// Backing field for the LowLevelApi-Wrapper class,
        /// which should not be used for any changes.
        /// The encapsulating knows which changes require a regeneration
        /// of the LowLevelApi and which may be done locally.
        /// If in doubt always use the public Api in this namespace.
        /// </summary>
        private ISaperionApplication _lowLevelSaperionApplication;

        /// <summary>
        /// Access to low level queries api.
        /// </summary>
        private ISaperionApplication LowLevelSaperionApplication => _lowLevelSaperionApplication ??
                                                                    (_lowLevelSaperionApplication = SaperionComApi.Application);

        /// <summary>Gets a query.</summary>
        ///
        /// <param name="table">Table to query.</param>
        ///
        /// <returns>Cursor to database results.</returns>
        public ICursor SelectQuery(string table)
        {
            // The scope is disposed when the method returns, after the outcome has been set on it;
            // the table name is the only argument recorded.
            using var scope = DmsRecorder.RecordScope( Reasons.External, QueriesModule.SelectQuery, table );

            var result = LowLevelSaperionApplication.SelectQuery(table);
            // Only null versus non-null is recorded, not the cursor's contents: a null cursor is
            // logged as "fail" and is still returned to the caller unchanged.
            scope.SetScopeReturnValue(result != default ? "success" : "fail");

            return result;
        }

        /// <summary>Select query.</summary>
        /// <param name="table">Table to query.</param>
        /// <param name="condition">SQL style condition to fulfill.</param>
        /// <returns>Cursor to database results.</returns>
        public ICursor SelectQuery(string table, string condition)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, QueriesModule.SelectQuery, table);

            // The condition is recorded as free text between single quotes before the query runs,
            // so it is in the record even if the low-level call throws.
            scope.RecordInformation("Query condition: '{0}'", condition);
            var result = LowLevelSaperionApplication.SelectQuery(table, condition);
            scope.SetScopeReturnValue(result != default ? "success" : "fail");

            return result;
        }

        /// <summary>Select sql.</summary>
        /// <param name="table">Table to query.</param>
        /// <param name="statement">SQL style statement.</param>
        /// <returns>Cursor over results.</returns>
        public ICursor SelectSql(string table, string statement)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, QueriesModule.SelectSql, table);

            scope.RecordInformation("Query statement: '{0}'", statement);
            // Table and statement go to the low-level SelectSql exactly as given; this wrapper
            // neither checks nor changes the statement text.
            var result = LowLevelSaperionApplication.SelectSql(table, statement);
            scope.SetScopeReturnValue(result != default ? "success" : "fail");

            return result;

        }

        /// <summary>Select a doc (in SQL style).</summary>
        /// <param name="table">Table to select the doc from.</param>
        /// <param name="mask">Mask/filter to select/limit the doc.</param>
        /// <returns>Doc identifier.</returns>
        public string SelectDoc(string table, string mask)
        {
            // Table and mask are joined with a slash into one recorded argument, for example table
            // ORDERS and mask INV* are recorded as ORDERS/INV*.
            using var scope = DmsRecorder.RecordScope(Reasons.External, QueriesModule.SelectDoc, $"{table}/{mask}");

            var result = LowLevelSaperionApplication.SelectDoc(table, mask);
            // A null identifier is recorded as "fail" and passed back unchanged, so callers must
            // check for null themselves.
            scope.SetScopeReturnValue(result != default ? "success" : "fail");

            return result;
        }

        /// <summary>Select a doc (in SQL style).</summary>
        /// <param name="table">Table to select the doc from.</param>
        /// <param name="mask">Mask/filter to select/limit the doc.</param>
        /// <param name="condition">Optional SQL condition to refine search.</param>
        /// <returns>Doc identifier.</returns>
        public string SelectDoc(string table, string mask, string condition)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.External, QueriesModule.SelectDoc, $"{table}/{mask}");

            // The refining condition is recorded before the call so it appears in the record even
            // when the low-level lookup throws.
            scope.RecordInformation("Query condition: '{0}'", condition);
            var result = LowLevelSaperionApplication.SelectDoc(table, mask, condition);
            scope.SetScopeReturnValue(result != default ? "success" : "fail");

            return result;
        }

        /// <summary>IDisposable implementation.</summary>
        public void Dispose()
        {
            // Releases the cached application object first, then stops the finalizer from running,
            // since nothing is left for it to do.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Finalizer.</summary>
        ~SaperionQueries()
        {
            // Called with false, so the finalizer never touches the application object; only an
            // explicit Dispose releases it.
            Dispose(false);
        }

        /// <summary>
        /// Implementation of IDisposables pattern.
        /// </summary>
        /// <param name="disposing">
        /// Specifies if managed or only unmanaged resources should be freed.
        /// </param>
        protected virtual void Dispose( bool disposing )
        {
            // The null check makes repeated Dispose calls harmless, and resetting the field means
            // the lazy property would fetch a fresh application object if this instance were used
            // again.
            if ( disposing && _lowLevelSaperionApplication != default )
            {
                _lowLevelSaperionApplication.Dispose();
                _lowLevelSaperionApplication = default;

            }
        }
    }
}
