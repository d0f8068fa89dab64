/*
 * Reads rows of [dbo].[N_OBJEKT_01] as IObject01 records. Read sends a fixed SELECT of eight
 * columns and the caller's filters to the base class Read inside a debug scope, then records how
 * many records came back. Read is the only member here that reaches the database.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;


namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    //---------------------------------------------------------- class Object01DataModelManager -----
    [DmsService(typeof(IObject01), Argument = "IObject01_DataManager")]
    public sealed class Object01DataModelManager : BaseDataModelManager<IObject01>
    {
        //------------------------------------------ QueryOperator() ------------------------
        public override IDmsDataModelOperations<IObject01> QueryOperator(params Expression<Func<IObject01, bool>>[] filterExpressions)
        {
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        //------------------------------------------ Read() ---------------------------------
        public override IEnumerable<IObject01> Read(params Expression<Func<IObject01, bool>>[] filterExpressions)
        {
            // The using block closes the debug scope whether base.Read returns or throws.
            using (var scope = DmsRecorder.RecordScope(Reasons.Debug, OpCodes.Object01DataModelManagerModule.Read))
            {
                // Each filter is widened to Expression by ToArray<Expression> through IEnumerable
                // covariance; a null filter array is passed on as null by the ?. operator.
                var list = base.Read(
                    @"SELECT [MANDANT_ID], [MANDANT_NR], [OBJEKT_01_BEZ], [OBJEKT_01_ID],
                        [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID]
                    FROM [dbo].[N_OBJEKT_01]",
                    filterExpressions?.ToArray<Expression>()
                );
                // Records the number of rows read on the scope; the list goes back to the caller
                // unchanged.
                scope.SetScopeReturnValue(list.Count);
                return list;
            }
        }

        //------------------------------------------ Insert() -------------------------------
        public override void Insert(IObject01 object01)
        {
            throw new NotImplementedException();
        }

        //------------------------------------------ Update() -------------------------------
        public override void Update(IObject01 object01)
        {
            throw new NotImplementedException();
        }

        //------------------------------------------ Delete() -------------------------------
        public override int Delete(Expression<Func<IObject01, bool>> filterExpression)
        {
            throw new NotImplementedException();
        }
    }
}
