/*
 * Reads articles from the N_ARTIKEL table as ICompanyCommodity objects through the base Read. The
 * filter expressions are copied before the call, and a DmsRecorder scope records the row count.
 * QueryOperator, Insert, Update and Delete throw NotImplementedException, so this manager only
 * reads.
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
    /// Class <c>CompanyCommodityDataModelManager</c>
    /// </summary>
    [DmsService(typeof(ICompanyCommodity), Argument = "ICompanyCommodity_DataManager")]
    public sealed class CompanyCommodityDataModelManager : BaseDataModelManager<ICompanyCommodity>
    {
        public override
        IDmsDataModelOperations<ICompanyCommodity> QueryOperator(params Expression<Func<ICompanyCommodity, bool>>[] filterExpressions)
        {
            // Articles offer no operations object; Read is the only query path.
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<ICompanyCommodity> Read(params Expression<Func<ICompanyCommodity, bool>>[] filterExpressions)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.CompanyCommodityDataModelManagerModule.Read))
            {
                // The query selects four ARTIKEL columns next to MANDANT_ID and MANDANT_NR. An
                // explicit null filter argument is passed on as null, and otherwise the array is
                // copied.
                var result = Read(
                    @"SELECT [MANDANT_ID], [MANDANT_NR], [ARTIKEL_BEZ], [ARTIKEL_NR], [ARTIKEL_ID], [ARTIKEL_UID]
                            ,[SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE]
                    FROM [dbo].[N_ARTIKEL]",
                    filterExpressions?.ToArray());

                // The recorded value is -1 when the base Read returns null and 0 for an empty
                // result.
                dmsRecorderScope.SetScopeReturnValue(result?.Count ?? -1);

                return result;
            }
        }

        public override void Insert(ICompanyCommodity companyCommodity)
        {
            // Every write method throws NotImplementedException, so N_ARTIKEL is never changed
            // here.
            throw new NotImplementedException();
        }

        public override void Update(ICompanyCommodity companyCommodity)
        {
            throw new NotImplementedException();
        }

        public override int Delete(Expression<Func<ICompanyCommodity, bool>> filterExpression)
        {
            throw new NotImplementedException();
        }
    }
}
