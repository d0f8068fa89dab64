/*
 * Gives read-only access to association training courses in dbo.N_LEHRGANG as IAssociationTraining
 * objects. QueryOperator has the base class turn the filter expressions into a WHERE clause and
 * parameter dictionary, logs the clause, and wraps it with a fixed column list and FROM clause in
 * a DmsDataModelOperations carrier. Read sends the full SELECT and the filters to the base Read in
 * one call. Insert, Update and Delete throw NotImplementedException without a message, so only the
 * two read paths touch the table.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    /// <summary>
    /// AssociationTrainingDataModelManager.
    /// </summary>
    [DmsService(typeof (IAssociationTraining), Argument =
            "IAssociationTraining_DataManager")]
    public sealed class AssociationTrainingDataModelManager
            : BaseDataModelManager<IAssociationTraining>
    {
        /// <summary>
        /// Query-Operator carrier.
        /// </summary>
        /// <param name="filterExpressions"></param>
        public override IDmsDataModelOperations<IAssociationTraining>
                QueryOperator(params Expression<Func<IAssociationTraining,
                        bool>>[] filterExpressions)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.Writing,
                        AssociationTrainingDataModelManagerModule
                                .QueryOperator))
            {
                string whereClause;
                IDictionary<string, object> filterDictionary;
                // The base fills both out values from the filter expressions; the clause is
                // written to the recorder before the carrier is built.
                this.GetWhereClauseFromFilterExpressions(out whereClause,
                        out filterDictionary, filterExpressions);
                scope.RecordInformation("WHERE-clause: " + whereClause);
                // The twelve columns match Read's SELECT list and are passed apart from the FROM
                // clause; the "as" cast hands the carrier null if the dictionary does not
                // implement IReadOnlyDictionary.
                IDmsDataModelOperations<IAssociationTraining>
                        dmsDataModel
                                = new DmsDataModelOperations<IAssociationTraining>(
                                        this,
                                        @"[LEHRGANG_ID], [LEHRGANG_KURZNAME], [LEHRGANG_VON], 
                                         [LEHRGANG_BIS], [LEHRGANG_LOESCHDATUM], [LEHRGANG_AKTIV], 
                                         [LEHRGANG_JAHR], [LEHRGANG_SCHLUESSEL], 
                                         [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]",
                                        @"FROM [dbo].[N_LEHRGANG]",
                                        whereClause,
                                        filterDictionary as IReadOnlyDictionary<
                                                string, object>);
                scope.RecordInformation("operator-carrier CREATED!");
                return dmsDataModel;
            }
        }

        public override IEnumerable<IAssociationTraining> Read(
                params Expression<Func<IAssociationTraining, bool>>[]
                        filterExpressions)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.Writing,
                        AssociationTrainingDataModelManagerModule.Read))
            {
                // A null filter array stays null; otherwise the expressions are copied into a new
                // array and applied by the base Read to this SELECT.
                var result = this.Read(@"SELECT [LEHRGANG_ID], [LEHRGANG_KURZNAME], [LEHRGANG_VON], [LEHRGANG_BIS], 
                             [LEHRGANG_LOESCHDATUM], [LEHRGANG_AKTIV], [LEHRGANG_JAHR], [LEHRGANG_SCHLUESSEL], 
                             [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                    FROM [dbo].[N_LEHRGANG]",
                        (filterExpressions != null
                                ? System.Linq.Enumerable
                                        .ToArray(filterExpressions)
                                : null));
                // The null-conditional Count records null rather than throwing when the base read
                // returns no list.
                scope.SetScopeReturnValue(result?.Count);
                return result;
            }
        }

        public override void Insert(IAssociationTraining training)
        {
            // Insert, Update and Delete all throw before any statement is built, so no write
            // reaches N_LEHRGANG.
            throw new NotImplementedException();
        }

        public override void Update(IAssociationTraining training)
        {
            throw new NotImplementedException();
        }

        public override int Delete(Expression<Func<IAssociationTraining, bool>>
                filterExpression)
        {
            throw new NotImplementedException();
        }
    }
}
