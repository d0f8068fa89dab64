/*
 * Data-model manager for committee event records in [dbo].[N_KAMMER_EREIGNIS]. QueryOperator turns
 * filter lambdas into a WHERE clause with parameters and wraps them, together with the table's
 * column list and FROM clause, in a DmsDataModelOperations object used for counting. Read and
 * Delete pass fixed SELECT and DELETE text plus the filters to the inherited overloads. Each
 * operation runs inside a debug recorder scope that logs its clause or result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    [DmsService(typeof(IEvent), Argument = "IEvent_DataManager")]
    public sealed class EventDataModelManager : BaseDataModelManager<IEvent>
    {
        public override IDmsDataModelOperations<IEvent> QueryOperator(
            params Expression<Func<IEvent, bool>>[] filterExpressions)
        {
            IDmsDataModelOperations<IEvent> lOperator;
            using (IRecorderScope lScope =
                DmsRecorder.RecordScope(Reasons.Debug, EventDataModelManagerModule.QueryOperator, null))
            {
                // The clause and its parameter dictionary are produced together, so the @P names
                // in the text match the dictionary keys.
                GetWhereClauseFromFilterExpressions(out string lWhereClause, out IDictionary<string, Object> lParams, filterExpressions);

                lScope.RecordInformation("WHERE-clause: " + lWhereClause);

                // The column list is stored in the operations object, whose Count uses only the
                // FROM and WHERE parts.
                lOperator = new DmsDataModelOperations<IEvent>(this,
                    @"[EREIGNIS_TYP], [EREIGNIS_GREMIUM], [EREIGNIS_KURZ_BEZ], [EREIGNIS_LANG_BEZ], [EREIGNIS_DATUM], 
                      [EREIGNIS_JAHR], [EREIGNIS_KÜRZEL], [EREIGNIS_AKTIV], [EREIGNIS_DATUM_BIS],
                      [SYSTIMESTAMP], [SYSROWID]",
                    @"FROM [dbo].[N_KAMMER_EREIGNIS]", lWhereClause, lParams as IReadOnlyDictionary<string, object>);

                lScope.RecordInformation("operator-carrier CREATED!");
            }

            return lOperator;
        }

        public override IEnumerable<IEvent> Read(params Expression<Func<IEvent, bool>>[] filterExpressions)
        {
            using (IRecorderScope lScope =
                DmsRecorder.RecordScope(Reasons.Debug, EventDataModelManagerModule.Read, null))
            {
                // filterExpressions?.ToArray() passes a copy of the array, or null when none was
                // given.
                IList<IEvent> retVal = Read(@"SELECT 
                    [EREIGNIS_TYP], [EREIGNIS_GREMIUM], [EREIGNIS_KURZ_BEZ], [EREIGNIS_LANG_BEZ], [EREIGNIS_DATUM], 
                    [EREIGNIS_JAHR], [EREIGNIS_KÜRZEL], [EREIGNIS_AKTIV], [EREIGNIS_DATUM_BIS],
                    [SYSTIMESTAMP], [SYSROWID]
                  FROM [dbo].[N_KAMMER_EREIGNIS]",
                    filterExpressions?.ToArray());

                // The number of rows read is recorded as the scope's return value.
                lScope.SetScopeReturnValue(retVal.Count);
                return retVal;
            }
        }
        public override void Insert(IEvent seminar)
        { }

        public override void Update(IEvent seminar)
        { }

        public override int Delete(Expression<Func<IEvent, bool>> filterExpression)
        {
            using (IRecorderScope lScope =
                DmsRecorder.RecordScope(Reasons.Debug, EventDataModelManagerModule.Delete, null))
            {
                // The filter is passed separately from the DELETE text, and the integer result of
                // the inherited overload is recorded and returned.
                int retVal = Delete(@"DELETE FROM [dbo].[N_KAMMER_EREIGNIS]", filterExpression);
                lScope.SetScopeReturnValue(retVal);
                return retVal;
            }
        }
    }
}
