/*
 * Reads client projects from the N_PROJEKT table as ICompanyProject objects. It passes the SELECT
 * text and the caller's filter expressions to the base Read inside a DmsRecorder scope. Each row
 * brings project columns together with MANDANT_GUID, MANDANT_ID, MANDANT_NR and DEBKRED_NR, plus
 * the SYS bookkeeping columns. QueryOperator, Insert, Update and Delete throw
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
    /// Class <c>CompanyProjectDataModelManager</c>
    /// </summary>
    [DmsService(typeof(ICompanyProject), Argument = "ICompanyProject_DataManager")]
    public sealed class CompanyProjectDataModelManager : BaseDataModelManager<ICompanyProject>
    {
        public override
        IDmsDataModelOperations<ICompanyProject> QueryOperator(params Expression<Func<ICompanyProject, bool>>[] filterExpressions)
        {
            // No operations object is built for projects; this exception reaches every caller.
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<ICompanyProject> Read(params Expression<Func<ICompanyProject, bool>>[] filterExpressions)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.CompanyProjectDataModelManagerModule.Read))
            {
                // The filters are copied into a fresh array before the call, and an explicit null
                // argument is passed on as null.
                var result = Read(
                    @"SELECT [PROJEKT_GUID], [PROJEKT_NR], [PROJEKT_BEZ], [MANDANT_GUID], [MANDANT_ID], [DEBKRED_NR], [MANDANT_NR]
                                                ,[SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                                                FROM [dbo].[N_PROJEKT]",
                    filterExpressions?.ToArray());

                // The value recorded is -1 when the base Read returns null. So -1 in the recorder
                // means no collection came back, while 0 means an empty one.
                dmsRecorderScope.SetScopeReturnValue(result?.Count ?? -1);

                return result;
            }
        }

        public override void Insert(ICompanyProject companyProject)
        {
            // Insert, Update and Delete throw, so only the read path reaches N_PROJEKT.
            throw new NotImplementedException();
        }

        public override void Update(ICompanyProject companyProject)
        {
            throw new NotImplementedException();
        }

        public override int Delete(Expression<Func<ICompanyProject, bool>> filterExpression)
        {
            throw new NotImplementedException();
        }
    }
}
