/*
 * Reads rows of [dbo].[XSUSR_Schema] as IUserSchema records. Read sends a fixed SELECT of
 * seventeen columns and the caller's filters to the base class Read inside a debug scope, then
 * records how many records came back. Read is the only member here that reaches the database.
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
    //---------------------------------------------------------- class UserSchemaDataModelManager -----
    [DmsService(typeof(IUserSchema), Argument = "IUserSchema_DataManager")]
    public sealed class UserSchemaDataModelManager : BaseDataModelManager<IUserSchema>
    {
        //------------------------------------------ QueryOperator() ------------------------
        public override IDmsDataModelOperations<IUserSchema> QueryOperator(params Expression<Func<IUserSchema, bool>>[] filterExpressions)
        {
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        //------------------------------------------ Read() ---------------------------------
        public override IEnumerable<IUserSchema> Read(params Expression<Func<IUserSchema, bool>>[] filterExpressions)
        {
            // The using block closes the debug scope on every exit from Read, including an
            // exception from base.Read.
            using (var scope = DmsRecorder.RecordScope(Reasons.Debug, OpCodes.UserSchemaDataModelManagerModule.Read))
            {
                // The column list is not grouped, and system columns such as SYSTIMESTAMP sit
                // among the others, so check the whole list when adding a column. A null filter
                // array reaches base.Read as null through the ?. operator.
                var list = base.Read(
                    @"SELECT [ANMELDENAME], [EMAIL], [ID], [KURZNAME], [LANGNAME], [NUKO_KUERZEL], [NUKO_NACHNAME], 
                        [NUKO], [NUKO_VORNAME], [PNR], [SYSTIMESTAMP], [VOLLNAME], [VORNAME], [SYSMODIFYUSER], [SYSINDEXSTATE], [USER_STATUS], [SYSROWID]
                    FROM [dbo].[XSUSR_Schema]",
                    filterExpressions?.ToArray<Expression>());
                // Records the number of rows read as the scope's return value before the list is
                // handed back.
                scope.SetScopeReturnValue(list.Count);
                return list;
            }
        }

        //------------------------------------------ Insert() -------------------------------
        public override void Insert(IUserSchema userSchema)
        {
            throw new NotImplementedException();
        }

        //------------------------------------------ Update() -------------------------------
        public override void Update(IUserSchema userSchema)
        {
            throw new NotImplementedException();
        }

        //------------------------------------------ Delete() -------------------------------
        public override int Delete(Expression<Func<IUserSchema, bool>> filterExpression)
        {
            throw new NotImplementedException();
        }
    }
}
