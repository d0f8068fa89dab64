/*
 * Finds archived documents whose [MAIL_DOK_ID] contains a given mail id, optionally inside a
 * condition built earlier. ByMailId appends a LIKE test to the stored select text, merges the
 * stored parameters with the mail id parameter and runs the statement through the archive
 * data-model manager.
 */
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    sealed internal class DmsMailDataModelOperations<TDto> : IDmsMailDataModelExtensions<TDto>
        where TDto : class, IDmsDocument
    {
        private const string MailIdParameterName = "@MAIL_DOK_ID";

        internal DmsMailDataModelOperations(ArchiveDataModelManager dataModelManager, string selectClause,
            string whereClause, IReadOnlyDictionary<string, object> whereClauseParameters)
        {
            DataModelManager = dataModelManager;
            SelectClause = selectClause;
            WhereClause = whereClause;
            Parameters = whereClauseParameters;
        }

        public IEnumerable<IDmsDocument> ByMailId(string mailId)
        {
            string lCompleteStatement;
            // Without an existing condition the LIKE test alone forms the WHERE clause; otherwise
            // it is joined after that condition with AND and in parentheses.
            if (string.IsNullOrEmpty(WhereClause))
            {
                lCompleteStatement = SelectClause + " WHERE [MAIL_DOK_ID] LIKE " + MailIdParameterName;
            }
            else
            {
                // Append Where Clause
                lCompleteStatement = SelectClause + " WHERE " + WhereClause + " AND ([MAIL_DOK_ID] LIKE " +
                                     MailIdParameterName + ")";
            }

            // The stored parameters are copied into a new dictionary, so the read-only collection
            // given at construction stays unchanged.
            Dictionary<string, object> lParameters = new Dictionary<string, object>();
            if (Parameters != null)
            {
                foreach (KeyValuePair<string, object> lParameter in Parameters)
                {
                    lParameters[lParameter.Key] = lParameter.Value;
                }
            }

            // Set last, so this value replaces any stored entry of the same name; mail id AB12 is
            // sent as %AB12% and matches it anywhere in the column.
            lParameters[MailIdParameterName] = "%" + mailId + "%";

            // Returns null when no manager is set.
            return DataModelManager?.ExecuteStatementWithParameters(lCompleteStatement, lParameters).AsEnumerable();
        }

        ArchiveDataModelManager DataModelManager { get; set; }
        string SelectClause { get; }
        string WhereClause { get; }
        IReadOnlyDictionary<string, object> Parameters { get; set; }
    }
}
