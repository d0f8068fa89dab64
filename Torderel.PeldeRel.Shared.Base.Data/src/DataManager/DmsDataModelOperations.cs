/*
 * Holds the column, FROM and WHERE parts of one query with its parameter values and counts
 * matching rows through the owning data-model manager. Count joins SELECT COUNT(*) with the FROM
 * and WHERE parts, runs it as a scalar and records the raw result and the final count in a debug
 * recorder scope.
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    sealed internal class DmsDataModelOperations<TDto> : IDmsDataModelOperations<TDto> where TDto : class, IDmsBaseDto
    {
        internal DmsDataModelOperations(BaseDataModelManager<TDto> dataModelManager, string columnsPart, string fromClause,
            string whereClause, IReadOnlyDictionary<string, Object> whereClauseParameters)
        {
            DataModelManager = dataModelManager;
            ColumnsPart = columnsPart;
            FromClause = fromClause;
            WhereClause = whereClause;
            Parameters = whereClauseParameters;
        }

        public int Count()
        {
            int lCount = 0;
            using (IRecorderScope lScope = DmsRecorder.RecordScope(Reasons.Debug, DataModelManagerModule.OperationCount, null, null, this))
            {
                // Example: FROM [dbo].[N_KAMMER_EREIGNIS] with the condition ([EREIGNIS_AKTIV] =
                // @P0) gives SELECT COUNT(*) FROM [dbo].[N_KAMMER_EREIGNIS] WHERE
                // ([EREIGNIS_AKTIV] = @P0).
                string lCompleteStatement = SelectCommand + " COUNT(*) " + FromClause +
                    (string.IsNullOrWhiteSpace(WhereClause) ? string.Empty : " WHERE " + WhereClause);

                // Without a manager the call is skipped, the result is null and the count stays 0.
                object lResult = DataModelManager?.ExecuteScalar(lCompleteStatement, Parameters);

                lScope.RecordInformation((lResult != null) ? lResult.ToString() : "<null>");

                // Value type
                if (lResult != null)
                {
                    // Unboxing requires the scalar to be a boxed int; any other numeric type
                    // throws InvalidCastException.
                    lCount = (int)lResult;
                }

                // Return value
                lScope.SetScopeReturnValue($"count = {lCount}");
            }

            return lCount;
        }

        BaseDataModelManager<TDto> DataModelManager { get; set; }
        string ColumnsPart { get; set; }
        string FromClause { get; }
        string WhereClause { get; }
        IReadOnlyDictionary<string, object> Parameters { get; set; }
        string SelectCommand => "SELECT";
    }
}
