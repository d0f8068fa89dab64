/*
 * Gives read access to the debtor/creditor rows of [N_DEBKRED]. QueryOperator turns LINQ filter
 * expressions into a WHERE clause with parameters and returns them, with a fixed column list and
 * FROM clause, in a DmsDataModelOperations carrier. Read sends a full SELECT and the filters to
 * the inherited Read overload and returns the mapped list. Each call runs inside a DmsRecorder
 * scope under its own op-code, and QueryOperator also traces the generated clause.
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
    /// Data-manager provisioning accees to table [N_DEBKRED] (debitor/creditor).
    /// </summary>
    [DmsService(typeof(IDebCred), Argument = "IDebCred_DataManager")]
    public sealed class DebCredDataModelManager : BaseDataModelManager<IDebCred>
    {
        public override IDmsDataModelOperations<IDebCred> QueryOperator(params System.Linq.Expressions.Expression<System.Func<IDebCred, bool>>[] filterExpressions)
        {
            using (var recordScope = DmsRecorder.RecordScope(Reasons.Database, OpCodes.DebCredDataModelManagerModule.QueryOperator))
            {
                // Both out-values are built from all filter expressions together. They are traced
                // and passed on as a pair.
                this.GetWhereClauseFromFilterExpressions(out string whereClause, out IDictionary<string, object> parameterDictionary, filterExpressions);
                recordScope.RecordInformation("WHERE-clause: " + whereClause);
                // The columns and the FROM clause go in as separate fragments. The as-cast gives
                // null when the dictionary's type does not implement IReadOnlyDictionary.
                var dmsDataModelOps = new DmsDataModelOperations<IDebCred>(this,
                    @"[DEBKRED_ID], [DEBKRED_BEZ], [DEBKRED_MANDANTNR], [DEBKRED_NR],
                             [DEBKRED_ORT], [DEBKRED_PLZ], [DEBKRED_STR], [DEBKRED_VERANTW],
                             [DEBKRED_ABW_NR], [DEBKRED_SATZART],
                             [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE]",
                    @"FROM [dbo].[N_DEBKRED]",
                    whereClause, parameterDictionary as IReadOnlyDictionary<string, object>);

                recordScope.RecordInformation("operator-carrier CREATED!");
                return dmsDataModelOps;
            }
        }

        public override IEnumerable<IDebCred> Read(params System.Linq.Expressions.Expression<System.Func<IDebCred, bool>>[] filterExpressions)
        {
            using (var recordScope = DmsRecorder.RecordScope(Reasons.Database, OpCodes.DebCredDataModelManagerModule.Read))
            {
                // This SELECT repeats the column list of QueryOperator, so a column change must be
                // made in both places. ToArray copies the filter array, and a null array stays
                // null through the ?. operator.
                IList<IDebCred> resultList =
                    this.Read(
                    @"SELECT [DEBKRED_ID], [DEBKRED_BEZ], [DEBKRED_MANDANTNR], [DEBKRED_NR],
                             [DEBKRED_ORT], [DEBKRED_PLZ], [DEBKRED_STR], [DEBKRED_VERANTW],
                             [DEBKRED_ABW_NR], [DEBKRED_SATZART],
                             [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE]
                    FROM [dbo].[N_DEBKRED]",
                    filterExpressions?.ToArray());

                recordScope.SetScopeReturnValue(resultList.Count);
                return resultList;
            }
        }

        public override void Insert(IDebCred debCred)
        {
            throw new System.NotImplementedException();
        }

        public override void Update(IDebCred debCred)
        {
            throw new System.NotImplementedException();
        }

        public override int Delete(System.Linq.Expressions.Expression<System.Func<IDebCred, bool>> filterExpression)
        {
            throw new System.NotImplementedException();
        }
    }
}
