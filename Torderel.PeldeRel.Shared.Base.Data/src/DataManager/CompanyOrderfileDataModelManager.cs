/*
 * Reads order files from N_AUFTRAGSAKTE as ICompanyOrderfile objects. The base Read gets the
 * SELECT text and a copy of the filter expressions, and a DmsRecorder scope records how many rows
 * came back. All other operations, QueryOperator included, throw NotImplementedException.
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
    /// Class <c>CompanyOrderfileDataModelManager</c>
    /// </summary>
    [DmsService(typeof(ICompanyOrderfile), Argument = "ICompanyOrderfile_DataManager")]
    public sealed class CompanyOrderfileDataModelManager : BaseDataModelManager<ICompanyOrderfile>
    {
        public override
        IDmsDataModelOperations<ICompanyOrderfile> QueryOperator(params Expression<Func<ICompanyOrderfile, bool>>[] filterExpressions)
        {
            // No operations object exists for order files; this exception reaches every caller.
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<ICompanyOrderfile> Read(params Expression<Func<ICompanyOrderfile, bool>>[] filterExpressions)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.CompanyOrderfileDataModelManagerModule.Read))
            {
                // The only data columns read are AUFTRAG_BEZ, AUFTRAG_NR and MANDANT_NR. The rest
                // are SYS bookkeeping columns.
                var result = Read(
                    @"SELECT [AUFTRAG_BEZ], [AUFTRAG_NR], [MANDANT_NR]
                    , [SYSROWID], [SYSINDEXSTATE], [SYSTIMESTAMP]
                    FROM [dbo].[N_AUFTRAGSAKTE]",
                    filterExpressions?.ToArray());

                // -1 in the recorder marks a null result from the base Read, and 0 marks an empty
                // one.
                dmsRecorderScope.SetScopeReturnValue(result?.Count ?? -1);

                return result;
            }
        }

        public override void Insert(ICompanyOrderfile companyOrderfile)
        {
            // Order files cannot be written through this manager, because each write method
            // throws.
            throw new NotImplementedException();
        }

        public override void Update(ICompanyOrderfile companyOrderfile)
        {
            throw new NotImplementedException();
        }

        public override int Delete(Expression<Func<ICompanyOrderfile, bool>> filterExpression)
        {
            throw new NotImplementedException();
        }
    }
}
