/*
 * Serves accounts from the N_KONTO_SKIL table as ICompanyNominalAccount objects. QueryOperator
 * turns filter expressions into a WHERE clause and parameters through the base helper, then hands
 * them with the column list and FROM clause to a DmsDataModelOperations object. Read passes the
 * full SELECT text and a copy of the filters to the base Read. Both run inside DmsRecorder scopes,
 * and all write methods throw NotImplementedException.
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
    /// Class <c>CompanyNominalAccountDataModelManager</c>
    /// </summary>
    [DmsService(typeof(ICompanyNominalAccount), Argument = "ICompanyNominalAccount_DataManager")]
    public sealed class CompanyNominalAccountDataModelManager : BaseDataModelManager<ICompanyNominalAccount>
    {
        public override IDmsDataModelOperations<ICompanyNominalAccount>
        QueryOperator(params Expression<Func<ICompanyNominalAccount, bool>>[] filterExpressions)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.CompanyNominalAccountDataModelManagerModule.QueryOperator))
            {
                string sqlwhere;
                IDictionary<string, object> sqlParameters;

                // Both out values come from the base helper. The clause is logged first, so it is
                // in the recorder even if the constructor below throws.
                GetWhereClauseFromFilterExpressions(out sqlwhere, out sqlParameters, filterExpressions);
                dmsRecorderScope.RecordInformation("WHERE-clause: " + sqlwhere);

                // The column list omits SELECT, and the table comes as a separate FROM clause. The
                // list matches Read's columns one for one, so any column change must be made in
                // both places.
                var result = new DmsDataModelOperations<ICompanyNominalAccount>(this,
                    @"[KONTO_ID], [KONTO_BEZ], [KONTO_NR], [KONTO_ART], [KONTO_MANDANT_NR]
                            ,[SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE]",
                    @"FROM [dbo].[N_KONTO_SKIL]",
                    sqlwhere,
                    sqlParameters as IReadOnlyDictionary<string, object>);

                // This marker is recorded only after the operations object has been constructed
                // without an exception.
                dmsRecorderScope.RecordInformation("operator-carrier CREATED!");

                return result;
            }
        }

        public override IEnumerable<ICompanyNominalAccount> Read(params Expression<Func<ICompanyNominalAccount, bool>>[] filterExpressions)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.CompanyNominalAccountDataModelManagerModule.Read))
            {
                // The leading line break inside the verbatim string is part of the SQL text,
                // before SELECT. A null filter array stays null, and any other array is copied.
                var result = Read(@"
                    SELECT [KONTO_ID], [KONTO_BEZ], [KONTO_NR], [KONTO_ART], [KONTO_MANDANT_NR]
                            ,[SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE]
                    FROM [dbo].[N_KONTO_SKIL]", filterExpressions?.ToArray());

                // The recorder receives -1 for a null result and 0 for an empty one.
                dmsRecorderScope.SetScopeReturnValue(result?.Count ?? -1);

                return result;
            }
        }

        public override void Insert(ICompanyNominalAccount companyNominalAccount)
        {
            // Insert, Update and Delete throw NotImplementedException, so accounts are read-only
            // through this manager.
            throw new NotImplementedException();
        }

        public override void Update(ICompanyNominalAccount companyNominalAccount)
        {
            throw new NotImplementedException();
        }

        public override int Delete(Expression<Func<ICompanyNominalAccount, bool>> filterExpression)
        {
            throw new NotImplementedException();
        }
    }
}
