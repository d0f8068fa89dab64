/*
 * Serves seminar rows from the N_LEHRGANG table as ISeminar objects, registered as a DmsService
 * under the ISeminar_DataManager argument. QueryOperator gets a WHERE clause and parameters from
 * the base helper and passes them, with the column list and FROM clause, into a
 * DmsDataModelOperations object. Read and Delete pass complete SQL text and the filters to the
 * base overloads. Each method that does work opens a DmsRecorder scope, and the using block closes
 * it even when the base call throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    /// <summary>
    /// class <c>SeminarDataModelManager</c>
    /// </summary>
    [DmsService(typeof(ISeminar), Argument = "ISeminar_DataManager")]
    public sealed class SeminarDataModelManager : BaseDataModelManager<ISeminar>
    {
        public override IDmsDataModelOperations<ISeminar>
        QueryOperator(params Expression<Func<ISeminar, bool>>[] filterExpressions)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.SeminarDataModelManagerModule.QueryOperator))
            {
                string sqlwhere;
                IDictionary<string, object> sqlParameters;

                // The base helper fills both out values from the given expressions. The clause is
                // logged before the constructor runs, so the recorder shows the filter even if
                // that constructor fails.
                GetWhereClauseFromFilterExpressions(out sqlwhere, out sqlParameters, filterExpressions);
                dmsRecorderScope.RecordInformation("WHERE-clause: " + sqlwhere);

                // The column list has no SELECT keyword, and the table arrives as a separate FROM
                // clause. The list repeats Read's columns exactly, so a column added in one place
                // must also be added in the other.
                var result = new DmsDataModelOperations<ISeminar>(this,
                    @"[LEHRGANG_SCHLUESSEL], [LEHRGANG_ID],[LEHRGANG_KURZNAME],[LEHRGANG_JAHR],[LEHRGANG_VON],[LEHRGANG_BIS],
                      [LEHRGANG_LOESCHDATUM],[LEHRGANG_AKTIV],
                      [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE],[SYSROWID]",
                    "FROM [dbo].[N_LEHRGANG]",
                    sqlwhere,
                    sqlParameters as IReadOnlyDictionary<string, object>);

                dmsRecorderScope.RecordInformation("operator-carrier CREATED!");

                return result;
            }
        }

        public override IEnumerable<ISeminar> Read(params Expression<Func<ISeminar, bool>>[] filterExpressions)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.SeminarDataModelManagerModule.Read))
            {
                // filterExpressions?.ToArray() gives the base Read a copy of the params array. If
                // a caller passes null explicitly instead of no arguments, null is passed on.
                var result = Read(@"SELECT [LEHRGANG_SCHLUESSEL], [LEHRGANG_ID],[LEHRGANG_KURZNAME],[LEHRGANG_JAHR],[LEHRGANG_VON],[LEHRGANG_BIS],
                      [LEHRGANG_LOESCHDATUM],[LEHRGANG_AKTIV],
                      [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE],[SYSROWID]
                  FROM [dbo].[N_LEHRGANG]", filterExpressions?.ToArray());

                // The number of returned rows becomes the scope's recorded return value.
                dmsRecorderScope.SetScopeReturnValue(result.Count);

                return result;
            }
        }

        /// <summary>
        /// Insert and Update both return without any database access.
        /// </summary>
        public override void Insert(ISeminar seminar)
        {
        }

        public override void Update(ISeminar seminar)
        {
        }

        public override int Delete(Expression<Func<ISeminar, bool>> filterExpression)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.SeminarDataModelManagerModule.Delete))
            {
                // The DELETE text has no WHERE of its own, so any row restriction can only come
                // from what the base Delete builds out of filterExpression. Its int result is
                // recorded and returned unchanged.
                var result = Delete("DELETE FROM [dbo].[N_LEHRGANG]", filterExpression);

                dmsRecorderScope.SetScopeReturnValue(result);

                return result;
            }
        }
    }
}
