/*
 * Reads incidents from the N_VORGANG table as ICompanyIncident objects through the base Read,
 * selecting MANDANT and VORGANG columns along with three SYS columns. The call runs in a
 * DmsRecorder scope that records how many rows came back. QueryOperator and the write methods
 * throw NotImplementedException.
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
    /// Class <c>CompanyIncidentDataModelManager</c>
    /// </summary>
    [DmsService(typeof(ICompanyIncident), Argument = "ICompanyIncident_DataManager")]
    public sealed class CompanyIncidentDataModelManager : BaseDataModelManager<ICompanyIncident>
    {
        public override
        IDmsDataModelOperations<ICompanyIncident> QueryOperator(params Expression<Func<ICompanyIncident, bool>>[] filterExpressions)
        {
            // Incidents offer no operations object; callers must use Read.
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<ICompanyIncident> Read(params Expression<Func<ICompanyIncident, bool>>[] filterExpressions)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.CompanyIncidentDataModelManagerModule.Read))
            {
                // SYSTIMESTAMP is not selected here. SYSROWID, SYSMODIFYUSER and SYSINDEXSTATE are
                // the only SYS columns read from N_VORGANG.
                var result = Read(
                    @"SELECT [MANDANT_ID], [MANDANT_NR], [VORGANG_BEZ], [VORGANG_NR], 
                                                [SYSROWID], [SYSMODIFYUSER], [SYSINDEXSTATE]
                                                FROM [dbo].[N_VORGANG]",
                    filterExpressions?.ToArray());

                // The null-conditional count records -1 when the base returns null, rather than
                // throwing inside the scope.
                dmsRecorderScope.SetScopeReturnValue(result?.Count ?? -1);

                return result;
            }
        }
       
        public override void Insert(ICompanyIncident companyIncident)
        {
            // Insert, Update and Delete all throw NotImplementedException, so N_VORGANG is never
            // written here.
            throw new NotImplementedException();
        }

        public override void Update(ICompanyIncident companyIncident)
        {
            throw new NotImplementedException();
        }

        public override int Delete(Expression<Func<ICompanyIncident, bool>> filterExpression)
        {
            throw new NotImplementedException();
        }
    }
}
