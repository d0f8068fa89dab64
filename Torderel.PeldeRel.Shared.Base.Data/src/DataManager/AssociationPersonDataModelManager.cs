/*
 * Gives read-only access to association members in dbo.N_PERSON as IAssociationPerson objects.
 * QueryOperator has the base class turn filter expressions into a WHERE clause and parameter
 * dictionary, then packs them with a fixed column list and FROM clause into a
 * DmsDataModelOperations carrier to run later. Read sends the full SELECT and the filters to the
 * base Read at once. Insert, Update and Delete all throw NotImplementedException. The column list
 * leaves out PERSON_DEBITORENKONTO, which PersonDataModelManager reads from the same table.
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
    /// AssociationPersonDataModelManager.
    /// </summary>
    [DmsService(typeof (IAssociationPerson), Argument =
            "IAssociationPerson_DataManager")]
    public sealed class AssociationPersonDataModelManager
            : BaseDataModelManager<IAssociationPerson>
    {
        /// <summary>
        /// Query-Operator carrier.
        /// </summary>
        /// <param name="filterExpressions"></param>
        public override IDmsDataModelOperations<IAssociationPerson>
                QueryOperator(params Expression<Func<IAssociationPerson,
                        bool>>[] filterExpressions)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.Writing,
                        AssociationPersonDataModelManagerModule
                                .QueryOperator))
            {
                string whereClause;
                IDictionary<string, object> filterDictionary;
                // The base fills both out values from the filter expressions; the clause is logged
                // before use, and the dictionary goes to the carrier alongside it.
                this.GetWhereClauseFromFilterExpressions(out whereClause,
                        out filterDictionary, filterExpressions);
                scope.RecordInformation("WHERE-clause: " + whereClause);
                // The carrier gets the column list and the FROM clause as separate fragments. The
                // fourteen columns are the ones Read selects, so change both lists together. The
                // "as" cast passes null if the dictionary does not implement IReadOnlyDictionary.
                IDmsDataModelOperations<IAssociationPerson> dmsDataModel
                        = new DmsDataModelOperations<IAssociationPerson>(this,
                                @"[PERSON_ID], [PERSON_KENNUMMER], [PERSON_KURZNAME], 
                                         [PERSON_PERSONENTYP], [PERSON_MITGLIEDJN], [PERSON_STRASSE], 
                                         [PERSON_ORT], [PERSON_LOESCHDATUM], [PERSON_ACL], [PERSON_AKTIV], 
                                         [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]",
                                @"FROM [dbo].[N_PERSON]",
                                whereClause,
                                filterDictionary as IReadOnlyDictionary<string,
                                        object>);
                scope.RecordInformation("operator-carrier CREATED!");
                return dmsDataModel;
            }
        }

        public override IEnumerable<IAssociationPerson> Read(
                params Expression<Func<IAssociationPerson, bool>>[]
                        filterExpressions)
        {
            using (IRecorderScope scope
                    = DmsRecorder.RecordScope(Reasons.Writing,
                        AssociationPersonDataModelManagerModule.Read))
            {
                // A null filter array is passed as null, otherwise copied to a new array; the base
                // Read applies it to this SELECT.
                var result = this.Read(@"SELECT [PERSON_ID], [PERSON_KENNUMMER], [PERSON_KURZNAME], 
                             [PERSON_PERSONENTYP], [PERSON_MITGLIEDJN], [PERSON_STRASSE], 
                             [PERSON_ORT], [PERSON_LOESCHDATUM], [PERSON_ACL], [PERSON_AKTIV], 
                             [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                    FROM [dbo].[N_PERSON]",
                        (filterExpressions != null
                                ? System.Linq.Enumerable
                                        .ToArray(filterExpressions)
                                : null));
                // The null-conditional Count records null instead of throwing when the base read
                // returns no list.
                scope.SetScopeReturnValue(result?.Count);
                return result;
            }
        }

        public override void Insert(IAssociationPerson person)
        {
            // Insert, Update and Delete all refuse the call with a NotImplementedException that
            // carries no message.
            throw new NotImplementedException();
        }

        public override void Update(IAssociationPerson person)
        {
            throw new NotImplementedException();
        }

        public override int Delete(Expression<Func<IAssociationPerson, bool>>
                filterExpression)
        {
            throw new NotImplementedException();
        }
    }
}
