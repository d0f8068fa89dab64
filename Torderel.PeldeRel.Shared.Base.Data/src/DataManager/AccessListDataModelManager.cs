/*
 * Reads access list names and descriptions from the XSACL table as IAccessList objects through the
 * base class Read. Only Read does work: it runs inside a DmsRecorder scope and records the row
 * count. QueryOperator and all write methods throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    /// <summary>
    /// Class <c>AccessListDataModelManager</c>
    /// </summary>
    [DmsService(typeof(IAccessList), Argument = "IAccessList_DataManager")]
    public sealed class AccessListDataModelManager : BaseDataModelManager<IAccessList>
    {
        public override
        IDmsDataModelOperations<IAccessList> QueryOperator(params Expression<Func<IAccessList, bool>>[] filterExpressions)
        {
            // Callers asking for an operations object on access lists get this exception, so Read
            // is the only way to reach this table.
            throw new NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<IAccessList> Read(params Expression<Func<IAccessList, bool>>[] filterExpressions)
        {
            using (var dmsRecorderScope = DmsRecorder.RecordScope(Reasons.CallInfos, OpCodes.AccessListDataModelManagerModule.Read))
            {
                // Only the two columns ACLNAME and DESCRIPTION are selected. The filters are
                // copied with ToArray, and a null array stays null.
                var result = Read(
                    @"SELECT [ACLNAME], [DESCRIPTION]
                    FROM [dbo].[XSACL]",
                    filterExpressions?.ToArray());

                // The row count is stored as the scope's recorded return value.
                dmsRecorderScope.SetScopeReturnValue(result.Count);

                return result;
            }
        }

        public override void Insert(IAccessList accessList)
        {
            // Insert, Update and Delete all throw, so this manager never changes the XSACL table.
            throw new NotImplementedException();
        }

        public override void Update(IAccessList accessList)
        {
            throw new NotImplementedException();
        }

        public override int Delete(Expression<Func<IAccessList, bool>> filterExpression)
        {
            throw new NotImplementedException();
        }
    }
}
