/*
 * Gives read access to the rows of [N_KOST1] by two routes. QueryOperator turns LINQ filter
 * expressions into a WHERE clause with named parameters and returns them, with a fixed column list
 * and FROM clause, inside a DmsDataModelOperations carrier. Read passes a complete SELECT and the
 * filters to the inherited Read overload and returns the mapped list. Both routes run inside a
 * DmsRecorder scope, so each call is traced under its own op-code.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    using System.Collections.Generic;
    using System.Linq;

    using global::Torderel.PeldeRel.Shared.Interfaces;

    using OpCodes = global::Torderel.PeldeRel.Shared.Base.Data.OpCodes;
    using global::Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using global::Torderel.PeldeRel.Shared.Interfaces.Services.Data;

    /// <summary>
    /// Data-manager provisioning accees to table [N_KOST1] (department).
    /// </summary>
    [DmsService(typeof(ICompanyCostCentre), Argument = "ICompanyCostCentre_DataManager")]
    public sealed class CompanyCostCentreDataModelManager : BaseDataModelManager<ICompanyCostCentre>
    {
        public override IDmsDataModelOperations<ICompanyCostCentre> QueryOperator(params System.Linq.Expressions.Expression<System.Func<ICompanyCostCentre, bool>>[] filterExpressions)
        {
            using (var recordScope = DmsRecorder.RecordScope(Reasons.Database, OpCodes.CompanyCostCentreDataModelManagerModule.QueryOperator))
            {
                // The helper builds both out-values from all filter expressions at once, so the
                // clause and its parameter dictionary belong together and are passed on as a pair.
                this.GetWhereClauseFromFilterExpressions(out string whereClause, out IDictionary<string, object> parameterDictionary, filterExpressions);
                recordScope.RecordInformation("WHERE-clause: " + whereClause);
                // The column list and the FROM clause go in as separate fragments, not as one
                // SELECT. The as-cast gives null if the dictionary's concrete type does not
                // implement IReadOnlyDictionary.
                var dmsDataModelOps = new DmsDataModelOperations<ICompanyCostCentre>(this,
                    @"[KOST_LANGBEZ], [KOST_KURZBEZ], [KOST_ID]
                            ,[KOST_MANDANTNR], [KOST_NR], [KOST_WJ], [KOST_TYP]
                            ,[SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE]",
                    @"FROM [dbo].[N_KOST1]",
                    whereClause, parameterDictionary as IReadOnlyDictionary<string, object>);

                recordScope.RecordInformation("operator-carrier CREATED!");
                return dmsDataModelOps;
            }
        }

        public override IEnumerable<ICompanyCostCentre> Read(params System.Linq.Expressions.Expression<System.Func<ICompanyCostCentre, bool>>[] filterExpressions)
        {
            using (var recordScope = DmsRecorder.RecordScope(Reasons.Database, OpCodes.CompanyCostCentreDataModelManagerModule.Read))
            {
                // The column list repeats the one in QueryOperator, so a column change has to be
                // made in both. ToArray copies the filter array, and a null array stays null
                // through the ?. operator.
                IList<ICompanyCostCentre> resultList =
                    this.Read(
                    @"
                    SELECT [KOST_LANGBEZ], [KOST_KURZBEZ], [KOST_ID], [KOST_MANDANTNR], [KOST_NR], [KOST_WJ], [KOST_TYP]
                            ,[SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE]
                    FROM [dbo].[N_KOST1]",
                    filterExpressions?.ToArray());

                // A null list is traced as -1 and an empty one as 0, so the trace tells them
                // apart.
                recordScope.SetScopeReturnValue(resultList?.Count ?? -1);
                return resultList;
            }
        }

        public override void Insert(ICompanyCostCentre companyCostCentre)
        {
            throw new System.NotImplementedException();
        }

        public override void Update(ICompanyCostCentre companyCostCentre)
        {
            throw new System.NotImplementedException();
        }

        public override int Delete(System.Linq.Expressions.Expression<System.Func<ICompanyCostCentre, bool>> filterExpression)
        {
            throw new System.NotImplementedException();
        }
    }
}
