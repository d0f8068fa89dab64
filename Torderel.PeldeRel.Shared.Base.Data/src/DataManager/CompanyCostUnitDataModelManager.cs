/*
 * Serves cost units from the N_KOST2 table as ICompanyCostUnit objects. QueryOperator asks the
 * base helper for a WHERE clause and parameters and passes them, with the column list and FROM
 * clause, into a DmsDataModelOperations object. Read sends the full SELECT text and copied filters
 * to the base Read. Each call runs inside a DmsRecorder scope, and every write method throws
 * NotImplementedException.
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
    /// Class <c>CompanyCostUnitDataModelManager</c>
    /// </summary>
    [DmsService(typeof(ICompanyCostUnit), Argument = "ICompanyCostUnit_DataManager")]
    public sealed class CompanyCostUnitDataModelManager : BaseDataModelManager<ICompanyCostUnit>
    {
        public override IDmsDataModelOperations<ICompanyCostUnit>
        QueryOperator(params Expression<Func<ICompanyCostUnit, bool>>[] filterExpressions)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.CompanyCostUnitDataModelManagerModule.QueryOperator))
            {
                string sqlwhere;
                IDictionary<string, object> sqlParameters;

                // The base helper fills the clause and the parameters from all given expressions.
                // The clause is logged before the operations object is built, so a constructor
                // failure still leaves it in the recorder.
                GetWhereClauseFromFilterExpressions(out sqlwhere, out sqlParameters, filterExpressions);
                dmsRecorderScope.RecordInformation("WHERE-clause: " + sqlwhere);

                // The columns span three lines here but are the same ten that Read selects, in the
                // same order, so both lists must change together. SELECT is left out because the
                // table and the filter travel as separate pieces.
                var result = new DmsDataModelOperations<ICompanyCostUnit>(this,
                    @"[KOST_LANGBEZ], [KOST_KURZBEZ], [KOST_ID]
                            , [KOST_MANDANTNR], [KOST_NR], [KOST_WJ], [KOST_TYP]
                            , [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE]",
                    @"FROM [dbo].[N_KOST2]",
                    sqlwhere,
                    sqlParameters as IReadOnlyDictionary<string, object>);

                // This marker is recorded only when the constructor above has returned.
                dmsRecorderScope.RecordInformation("operator-carrier CREATED!");

                return result;
            }
        }

        public override IEnumerable<ICompanyCostUnit> Read(params Expression<Func<ICompanyCostUnit, bool>>[] filterExpressions)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.CompanyCostUnitDataModelManagerModule.Read))
            {
                // Read repeats QueryOperator's columns with full SELECT and FROM text. The filter
                // array is copied, or passed as null when a caller gives null explicitly.
                var result = Read(@"
                    SELECT [KOST_LANGBEZ], [KOST_KURZBEZ], [KOST_ID], [KOST_MANDANTNR], [KOST_NR], [KOST_WJ], [KOST_TYP]
                            ,[SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE]
                    FROM [dbo].[N_KOST2]", filterExpressions?.ToArray());

                // -1 is recorded when the base Read returns null, and 0 when it returns an empty
                // collection.
                dmsRecorderScope.SetScopeReturnValue(result?.Count ?? -1);

                return result;
            }
        }

        public override void Insert(ICompanyCostUnit companyCostUnit)
        {
            // Like Update and Delete, Insert throws, so N_KOST2 is never written through this
            // manager.
            throw new NotImplementedException();
        }

        public override void Update(ICompanyCostUnit companyCostUnit)
        {
            throw new NotImplementedException();
        }

        public override int Delete(Expression<Func<ICompanyCostUnit, bool>> filterExpression)
        {
            throw new NotImplementedException();
        }
    }
}
