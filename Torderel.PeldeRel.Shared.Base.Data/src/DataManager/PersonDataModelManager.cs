/*
 * Reads persons from dbo.N_PERSON as IPerson objects and deletes them by filter; inserts and
 * updates are accepted but write nothing. QueryOperator has the base class build a WHERE clause
 * and parameter dictionary from the filter expressions and wraps them, with a fixed column list
 * and FROM clause, in a DmsDataModelOperations carrier. Read runs the full SELECT through the base
 * Read. The column list includes PERSON_DEBITORENKONTO, which AssociationPersonDataModelManager
 * leaves out of its reads of the same table.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq.Expressions;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    #region PersonDataModelManager

    /// <summary>
    /// <see cref="IPerson"/> data key information.
    /// </summary>
    [DmsService(typeof (IPerson), Argument =
            "IPerson_DataManager"),
     System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "CheckNamespace")]
    public sealed class PersonDataModelManager
            : BaseDataModelManager<IPerson>
    {
        #region Data Model Operations

        public override IDmsDataModelOperations<IPerson>
                QueryOperator(params Expression<Func<IPerson,
                        bool>>[] filterExpressions)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.Writing,
                        PersonDataModelManagerModule.QueryOperator))
            {
                string whereClause;
                IDictionary<string, object> filterDictionary;
                // The base fills both out values from the filter expressions; the clause is logged
                // and the dictionary is handed to the carrier with it.
                this.GetWhereClauseFromFilterExpressions(out whereClause,
                        out filterDictionary, filterExpressions);
                scope.RecordInformation("WHERE-clause: " + whereClause);
                // The fifteen columns are the ones Read selects and must stay in step with it; the
                // "as" cast passes null if the dictionary does not implement IReadOnlyDictionary.
                IDmsDataModelOperations<IPerson> dmsDataModel
                        = new DmsDataModelOperations<IPerson>(this,
                                @"[PERSON_ID], [PERSON_KENNUMMER],[PERSON_KURZNAME],[PERSON_PERSONENTYP],[PERSON_MITGLIEDJN],[PERSON_STRASSE],
                      [PERSON_ORT],[PERSON_LOESCHDATUM],[PERSON_ACL],[PERSON_AKTIV],[PERSON_DEBITORENKONTO],
                      [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE],[SYSROWID]",
                                @"FROM [dbo].[N_PERSON]",
                                whereClause,
                                filterDictionary as IReadOnlyDictionary<string,
                                        object>);
                scope.RecordInformation("operator-carrier CREATED!");
                return dmsDataModel;
            }
        }

        public override IEnumerable<IPerson> Read(
            params Expression<Func<IPerson, bool>>[] filterExpressions)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.Writing,
                        PersonDataModelManagerModule.Read))
            {
                // A null filter array stays null; otherwise the params array is copied into a new
                // array for the base Read to apply to this SELECT.
                var result = this.Read(
                        @"SELECT [PERSON_ID], [PERSON_KENNUMMER],[PERSON_KURZNAME],[PERSON_PERSONENTYP],[PERSON_MITGLIEDJN],[PERSON_STRASSE],
                         [PERSON_ORT],[PERSON_LOESCHDATUM],[PERSON_ACL],[PERSON_AKTIV],[PERSON_DEBITORENKONTO],
                         [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE],[SYSROWID]
                  FROM [dbo].[N_PERSON]",
                        filterExpressions == null
                                ? null
                                : System.Linq.Enumerable.ToArray(
                                        filterExpressions));
                // Count is read without a null check, so this relies on the base Read returning a
                // list, possibly empty.
                scope.SetScopeReturnValue(result.Count);
                return result;
            }
        }

        /// <summary>
        /// Inserting persons is not supported; does nothing.
        /// </summary>
        /// <param name="person">Person to insert.</param>
        public override void Insert(IPerson person)
        {
        }

        /// <summary>
        /// Updating persons is not supported; does nothing.
        /// </summary>
        /// <param name="person">Person to update.</param>
        public override void Update(IPerson person)
        {
        }

        /// <summary>
        /// Delete Operation.
        /// </summary>
        /// <param name="filterExpression">Filter expression.</param>
        /// <returns>Number of deleted records.</returns>
        public override int Delete(
            Expression<Func<IPerson, bool>> filterExpression)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.Writing,
                            PersonDataModelManagerModule.Delete))
            {
                // The bare DELETE has no WHERE of its own; the filter expression goes to the base
                // Delete with it, and the returned count is recorded and passed back.
                var result = this.Delete(
                        @"DELETE FROM [dbo].[N_PERSON]",
                        filterExpression);
                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        #endregion Data Model Operations
    }

    #endregion

}
