/*
 * Reads document states from [N_DOKU_STATUS] by passing a fixed SELECT of eleven columns, together
 * with any LINQ filter expressions, to the inherited Read overload. The call runs inside a
 * DmsRecorder scope that traces how many rows came back.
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
    /// Data-manager provisioning accees to table [N_DOKU_STATUS] (state of documents editable/archived).
    /// </summary>
    [DmsService(typeof(IDocumentState), Argument = "IDocumentState_DataManager")]
    public sealed class DocumentStateDataModelManager : BaseDataModelManager<IDocumentState>
    {
        public override IDmsDataModelOperations<IDocumentState> QueryOperator(params System.Linq.Expressions.Expression<System.Func<IDocumentState, bool>>[] filterExpressions)
        {
            throw new System.NotImplementedException("query-operator NOT implemented!");
        }

        /// <summary>
        /// Called with no arguments, params supplies an empty filter array, not null.
        /// </summary>
        public override IEnumerable<IDocumentState> Read(params System.Linq.Expressions.Expression<System.Func<IDocumentState, bool>>[] filterExpressions)
        {
            using (var recordScope = DmsRecorder.RecordScope(Reasons.Database, OpCodes.DocumentStateDataModelManagerModule.Read))
            {
                // Unlike the cost-centre and debtor/creditor readers, this SELECT also fetches
                // SYSROWID. ToArray copies the filter array, and a null array passes through as
                // null via the ?. operator.
                IList<IDocumentState> resultList =
                    this.Read(@"SELECT [DOKU_STATUS_BEZ], [DOKU_STATUS_ID], [DOKU_STATUS_KONTEXT], [DOKU_STATUS_KOLI], [DOKU_STATUS_STANDARD], [DOKU_STATUS_REIHENFOLGE], [DOKU_STATUS_NICHTEDITIERBAR],
                        [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                    FROM [dbo].[N_DOKU_STATUS]", filterExpressions?.ToArray());

                recordScope.SetScopeReturnValue(resultList.Count);
                return resultList;
            }
        }

        public override void Insert(IDocumentState documentState)
        {
            throw new System.NotImplementedException();
        }

        public override void Update(IDocumentState documentState)
        {
            throw new System.NotImplementedException();
        }

        public override int Delete(System.Linq.Expressions.Expression<System.Func<IDocumentState, bool>> filterExpression)
        {
            throw new System.NotImplementedException();
        }
    }
}
