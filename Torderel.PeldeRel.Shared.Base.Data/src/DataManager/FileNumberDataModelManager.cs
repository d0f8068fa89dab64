/*
 * Reads case file numbers from dbo.N_KAMMER_AKTENZEICHEN as IFileNumber objects. QueryOperator has
 * the base class build a WHERE clause and parameter dictionary from the filter expressions and
 * wraps them, with a fixed column list and FROM clause, in a DmsDataModelOperations carrier. Read
 * runs the full SELECT through the base Read. Insert and Update return without doing anything and
 * Delete reports zero rows, so none of the three reaches the table.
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
    /// FileNumberDataModelManager.
    /// </summary>
    [DmsService(typeof (IFileNumber), Argument =
            "IFileNumber_DataManager")]
    public sealed class FileNumberDataModelManager
            : BaseDataModelManager<IFileNumber>
    {
        /// <summary>
        /// Query-Operator carrier.
        /// </summary>
        /// <param name="filterExpressions"></param>
        public override IDmsDataModelOperations<IFileNumber>
                QueryOperator(params Expression<Func<IFileNumber,
                        bool>>[] filterExpressions)
        {
            using (
                    IRecorderScope scope
                            = DmsRecorder.RecordScope(Reasons.Writing,
                                    FileNumberDataModelManagerModule
                                            .QueryOperator))
            {
                string whereClause;
                IDictionary<string, object> filterDictionary;
                // The base fills both out values from the filter expressions; the WHERE clause is
                // logged before the carrier is built.
                this.GetWhereClauseFromFilterExpressions(out whereClause,
                        out filterDictionary, filterExpressions);
                scope.RecordInformation("WHERE-clause: " + whereClause);
                // The ten columns match Read's SELECT list; the "as" cast passes null if the
                // dictionary does not implement IReadOnlyDictionary.
                IDmsDataModelOperations<IFileNumber> dmsDataModel
                        = new DmsDataModelOperations<IFileNumber>(this,
                                @"[AKTENZEICHEN], [BEREICH], [BEREICHNR], [JAHR], [BEZEICHNUNG], [ZUSATZ],
                      [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]",
                                @"FROM [dbo].[N_KAMMER_AKTENZEICHEN]",
                                whereClause,
                                filterDictionary as IReadOnlyDictionary<string,
                                        object>);
                scope.RecordInformation("operator-carrier CREATED!");
                return dmsDataModel;
            }
        }

        public override IEnumerable<IFileNumber> Read(
                params Expression<Func<IFileNumber, bool>>[] filterExpressions)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.Writing,
                        FileNumberDataModelManagerModule.Read))
            {
                // A null filter array stays null; otherwise it is copied into a new array for the
                // base Read.
                var result = this.Read(
                        @"SELECT [AKTENZEICHEN], [BEREICH], [BEREICHNR], [JAHR], [BEZEICHNUNG], [ZUSATZ],
                    [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                    FROM [dbo].[N_KAMMER_AKTENZEICHEN]",
                        filterExpressions == null
                                ? null
                                : System.Linq.Enumerable.ToArray(
                                        filterExpressions));
                // Count is read without a null check, relying on the base Read to return a list.
                scope.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        /// <summary>
        /// Returns at once; nothing is written and no exception is raised.
        /// </summary>
        public override void Insert(IFileNumber fileNumber)
        {
        }

        public override void Update(IFileNumber fileNumber)
        {
        }

        /// <summary>
        /// Always reports 0 deleted rows without looking at the filter expression or building a
        /// statement.
        /// </summary>
        public override int Delete(Expression<Func<IFileNumber, bool>>
                filterExpression)
                => 0;
    }
}
