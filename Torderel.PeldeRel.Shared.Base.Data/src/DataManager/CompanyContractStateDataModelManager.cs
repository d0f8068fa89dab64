/*
 * Reads the contract states from N_VERTRAGS_STATUS as ICompanyContractState objects through the
 * base Read. The call is wrapped in a DmsRecorder scope that records the row count. QueryOperator
 * and every write method throw NotImplementedException.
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
    /// Class <c>CompanyContractStateDataModelManager</c>
    /// </summary>
    [DmsService(typeof(ICompanyContractState), Argument = "ICompanyContractState_DataManager")]
    public sealed class CompanyContractStateDataModelManager : BaseDataModelManager<ICompanyContractState>
    {
        public override
        IDmsDataModelOperations<ICompanyContractState> QueryOperator(params Expression<Func<ICompanyContractState, bool>>[] filterExpressions)
        {
            // Contract states offer no operations object; only Read answers queries.
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<ICompanyContractState> Read(params Expression<Func<ICompanyContractState, bool>>[] filterExpressions)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.CompanyContractStateDataModelManagerModule.Read))
            {
                // DISTINCT applies to all three selected columns, so one state value appears once
                // for each differing SYSTIMESTAMP or SYSINDEXSTATE. For example, rows ('A', t1)
                // and ('A', t2) both come back.
                var result = Read(
                    @"SELECT DISTINCT [VERTRAGS_STATUS]
                            ,[SYSTIMESTAMP], [SYSINDEXSTATE]
                    FROM [dbo].[N_VERTRAGS_STATUS]",
                    filterExpressions?.ToArray());

                // -1 is recorded when the base Read returns null, and an empty result records 0.
                dmsRecorderScope.SetScopeReturnValue(result?.Count ?? -1);

                return result;
            }
        }

        public override void Insert(ICompanyContractState companyContractState)
        {
            // Like Update and Delete, Insert throws, so contract states are read-only through this
            // manager.
            throw new NotImplementedException();
        }

        public override void Update(ICompanyContractState companyContractState)
        {
            throw new NotImplementedException();
        }

        public override int Delete(Expression<Func<ICompanyContractState, bool>> filterExpression)
        {
            throw new NotImplementedException();
        }
    }  
}
