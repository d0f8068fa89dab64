/*
 * Builds an SQL condition that limits rows to records the current user may access. The reference
 * column [XXSYSID] must appear in a subquery on the table's access list, which selects
 * [MULTISYSID] where [MULTIVAL] is 0 or one of the current user's effective user ids.
 */
using System.Text;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Base.Data.Utilities
{
    [DmsService(typeof(IDataUtilities))]
    public class DataUtlities : IDataUtilities
    {
        /// <summary>
        /// Appended to the given table name to form the access-list table, e.g. DOC becomes
        /// DOCSYSACLUSERLIST.
        /// </summary>
        private const string AccessTablePostfix = "SYSACLUSERLIST";
        private const string DefaultConditionValueColumnName = "[MULTIVAL]";
        private const string DefaultSearchValueColumnName = "[MULTISYSID]";
        private const string DefaultReferenceColumn = "[XXSYSID]";

        /// <summary>
        /// Example: for table DOC and effective ids 7 and 12 the result is [XXSYSID] IN ( SELECT
        /// [MULTISYSID] FROM DOCSYSACLUSERLIST WITH (NOLOCK) WHERE ( [MULTIVAL] IN (0,7,12))).
        /// </summary>
        public string CurrentUserConditionalString(string tableName)
        {
            string lAccessTableName = tableName + AccessTablePostfix;
            return GetCurrentUserConditionalString(lAccessTableName, DefaultSearchValueColumnName, DefaultConditionValueColumnName, DefaultReferenceColumn);
        }

        #region current User

        private string GetCurrentUserConditionalString(string accessTableName, string searchValueColumn, string conditionValueColumnName, string referenceColumn)
        {
            string lActiveUserIdStrings = ResolveIdListForCurrentUser();
            
            // The id list is resolved first because it is inserted as text right after IN in the
            // subquery.
            string lAccessTableStatements = GetEmbeddedStatementForTable(accessTableName, searchValueColumn, conditionValueColumnName, lActiveUserIdStrings);

            StringBuilder lSb = new StringBuilder();
            lSb.Append(referenceColumn);
            lSb.Append(" IN ");
            lSb.Append("( ");
            lSb.Append(lAccessTableStatements);
            lSb.Append(")");

            return lSb.ToString();
        }

        private string GetEmbeddedStatementForTable(string accessTableName, string searchValueColumn,
            string conditionValueColumnName, string idListCondition)
        {
            StringBuilder lStatementBuilder = new StringBuilder();
            lStatementBuilder.Append("SELECT ");
            lStatementBuilder.Append(searchValueColumn);
            lStatementBuilder.Append(" FROM ");
            lStatementBuilder.Append(accessTableName);
            lStatementBuilder.Append(" ");
            lStatementBuilder.Append("WITH (NOLOCK) WHERE ");
            lStatementBuilder.Append("( ");
            lStatementBuilder.Append(conditionValueColumnName);
            lStatementBuilder.Append(" IN ");
            lStatementBuilder.Append(idListCondition);
            lStatementBuilder.Append(")");
            return lStatementBuilder.ToString();
        }

        /// <summary>
        /// Writes the ids as integer literals into the SQL text, not as parameters.
        /// </summary>
        private string ResolveIdListForCurrentUser()
        {
            var lCurrentUserInformation = DmsServiceProvider
                .GetDto<ICurrentUserInformation>();
            
            string lCurrentUserConditionValue = string.Empty;
            // Without current user information an empty string is returned.
            if (lCurrentUserInformation != null)
            {
                var lEffectiveUserIds = lCurrentUserInformation.EffectiveUserIds;

                // clients, we can determine the effective user id
                StringBuilder lEffectiveUserIds2Sb = new StringBuilder();
                lEffectiveUserIds2Sb.Append("(");
                // 0 always leads the list, so after the trailing comma is removed a user with no
                // effective ids still gives (0) instead of ().
                lEffectiveUserIds2Sb.Append("0,");
                foreach (int lUserId in lEffectiveUserIds)
                {
                    lEffectiveUserIds2Sb.Append(lUserId);
                    lEffectiveUserIds2Sb.Append(",");
                }

                // Remove last letter ","
                lEffectiveUserIds2Sb.Remove(lEffectiveUserIds2Sb.Length - 1, 1);

                lEffectiveUserIds2Sb.Append(")");
                lCurrentUserConditionValue = lEffectiveUserIds2Sb.ToString();
            }

            return lCurrentUserConditionValue;
        }

        #endregion

    }
}
