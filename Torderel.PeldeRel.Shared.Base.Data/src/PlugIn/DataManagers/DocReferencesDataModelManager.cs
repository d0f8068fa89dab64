/*
 * Reads rows of P_DOCUMENT_REFERENCES for the IDocReferences type, either at once through Read or
 * as an operations object built by QueryOperator. Both paths name the same six columns and take
 * LINQ filter expressions. QueryOperator turns the filters into SQL itself through
 * GetWhereClauseFromFilterExpressions, while Read hands them to the inherited Read overload. Each
 * call runs inside a recorder scope, which logs the where-clause or the row count.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.DataManager;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.PlugIn.DataManagers
{
    /// <summary>
    /// Manager for data-access to document-references defined in P_DOCUMENT_REFERENCES.
    /// </summary>
    /// <remarks>
    /// <para>
    /// For Shared-common, the default backend is compliant with Saperion be-enumeration.
    /// </para>
    /// </remarks>
    [DmsService(typeof(Interfaces.DomainModel.IDocReferences), Argument = "IDocReferences_DataManager")]
    public sealed class DocReferencesDataModelManager : BaseDataModelManager<Interfaces.DomainModel.IDocReferences>
    {
        /// <see cref="IDmsDataModelOperator{T}.QueryOperator" />
        public override IDmsDataModelOperations<IDocReferences> QueryOperator(params Expression<Func<IDocReferences, bool>>[] filterExpressions)
        {
            // The scope closes when the method returns, so anything done later with the returned
            // object falls outside this scope.
            using (var scope = DmsRecorder.RecordScope(Reasons.Activity, DocReferencesDataModelModule.QueryOperator))
            {
                // get where-clause and arguments
                string whereClause;
                IDictionary<string, object> whereArguments;
                // Splits the filters into SQL text and a separate name-to-value dictionary; only
                // the text is written to the log below, not the argument values.
                GetWhereClauseFromFilterExpressions(out whereClause, out whereArguments, filterExpressions);
                scope.RecordInformation("WHERE-clause: " + whereClause);

                // The column list, FROM clause, where-clause and arguments are handed over as
                // separate pieces together with this manager. The column list matches the SELECT
                // in Read column for column, so both paths yield the same fields.
                var result = new DmsDataModelOperations<IDocReferences>(
                    this,
                    @"[UNIQUE_DOK_ID_XHDOC]
                                  ,[QUELLE]
                                  ,[STATUS]
                                  ,[RETRYCOUNT]
                                  ,[DOKU_NR]
                                  ,[Message]",
                    "FROM [dbo].[P_DOCUMENT_REFERENCES]",
                    whereClause,
                    whereArguments as IReadOnlyDictionary<string, object>);
                scope.RecordInformation("operator-carrier CREATED!");

                return result;
            }
        }

        /// <see cref="BaseDataModelManager{T}.Read" />
        public override IEnumerable<IDocReferences> Read(params Expression<Func<IDocReferences, bool>>[] filterExpressions)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Activity, DocReferencesDataModelModule.Read))
            {
                // The inherited Read receives the full SELECT, with no WHERE of its own, together
                // with the filters. ToArray passes a fresh copy of the params array, and the ?.
                // operator passes null on if the caller passed null.
                var result = Read(@"
                    SELECT [UNIQUE_DOK_ID_XHDOC]
                          ,[QUELLE]
                          ,[STATUS]
                          ,[RETRYCOUNT]
                          ,[DOKU_NR]
                          ,[Message]
                      FROM [dbo].[P_DOCUMENT_REFERENCES]", 
                    filterExpressions?.ToArray());
                // Logs how many rows the returned collection holds before handing that collection
                // back unchanged.
                scope.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        /// <see cref="BaseDataModelManager{T}.Update" />
        public override void Update(IDocReferences dto)
        {
            throw new NotImplementedException("update-operator NOT implemented!");
        }

        /// <see cref="BaseDataModelManager{T}.Insert" />
        public override void Insert(IDocReferences dto)
        {
            throw new NotImplementedException("insert-operator NOT implemented!");
        }

        /// <see cref="BaseDataModelManager{T}.Delete" />
        public override int Delete(Expression<Func<IDocReferences, bool>> filterExpression)
        {
            throw new NotImplementedException("delete-operator NOT implemented!");
        }
    }
}
