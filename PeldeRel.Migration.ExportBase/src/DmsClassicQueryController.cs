/*
 * Loads the saved search filters of the legacy DMS database and turns their stored codes into
 * readable German labels for the export. Both public methods follow the same sequence on one
 * connection: read the filter rows, then query each filter's condition rows, then substitute
 * placeholder tokens in the condition values. Global filters have no creator, while user filters
 * are joined to their creator's account. Only rows with standard = 0 are read. When no open
 * connection can be obtained, an empty list is returned instead of an error.
 */
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;
using Torderel.Framework;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace PeldeRel.Migration.ExportBase
{
	/// <inheritdoc cref="IDmsClassicQueryController" />
	[Service(typeof(IDmsClassicQueryController))]
	public class DmsClassicQueryController : IDmsClassicQueryController
	{
		/// <summary>
		///     The placeholders for conditions
		/// </summary>
		readonly Dictionary<string, string> Placeholders = new Dictionary<string, string> {
			{ "(UserInput)", "Nachträgliche Eingabe" },
			{ "@@Days", "Tag(e)" },
			{ "@@Weeks", "Woche(n)" },
			{ "@@Months", "Monat(e)" },
			{ "@@Years", "Jahr(e)" },
			{ "@@CurrentUser", "Angemeldeter Benutzer" }
		};

		/// <summary>
		///     Gets or sets the work item.
		/// </summary>
		[ServiceDependency]
		public WorkItem WorkItem { get; set; }

		/// <inheritdoc cref="IDmsClassicQueryController.GetIndividualGlobalQueries" />
		public IList<DmsClassicQuery> GetIndividualGlobalQueries()
		{
			// The connection controller returns null when the database cannot be located; a using
			// block accepts a null resource, and the check below sends that case to the empty
			// list.
			using (SqlConnection sqlConnection = this.WorkItem.Services.Get<IDmsClassicConnectionController>().OpenDmsDbConnection())
			{
				if (sqlConnection != null && sqlConnection.State == System.Data.ConnectionState.Open)
				{
					List<DmsClassicQuery> queries = this.GetGlobalQueriesWithoutConditions(sqlConnection: sqlConnection);
					this.FillQueryConditions(queries: queries, sqlConnection: sqlConnection);
					// Placeholder replacement must come after FillQueryConditions, because it only
					// rewrites the condition parts that step added.
					this.ReplacePlaceholders(queries: queries);
					return queries;
				}
			}

			// Reached when the connection is null or not open, so callers always get a list and
			// never null.
			return new List<DmsClassicQuery>();
		}

		/// <inheritdoc cref="IDmsClassicQueryController.GetIndividualUserQueries" />
		public IList<DmsClassicQuery> GetIndividualUserQueries()
		{
			using (SqlConnection sqlConnection = this.WorkItem.Services.Get<IDmsClassicConnectionController>().OpenDmsDbConnection())
			{
				if (sqlConnection != null && sqlConnection.State == System.Data.ConnectionState.Open)
				{
					List<DmsClassicQuery> queries = this.GetUserQueriesWithoutConditions(sqlConnection: sqlConnection);
					this.FillQueryConditions(queries: queries, sqlConnection: sqlConnection);
					this.ReplacePlaceholders(queries: queries);
					return queries;
				}
			}

			return new List<DmsClassicQuery>();
		}

		/// <summary>
		///     Gets the global queries without conditions.
		/// </summary>
		/// <param name="sqlConnection">The SQL connection.</param>
		/// <returns>The global queries.</returns>
		List<DmsClassicQuery> GetGlobalQueriesWithoutConditions(SqlConnection sqlConnection)
		{
			List<DmsClassicQuery> result = new List<DmsClassicQuery>();
			// ersteller IS NULL selects filters that belong to no user. This reader is disposed
			// before the conditions are loaded, so only one reader is open at a time.
			using (SqlCommand sqlCommand = new SqlCommand(cmdText: "SELECT id, name, beschreibung FROM u_dms_filter WHERE ersteller IS NULL and standard = 0", connection: sqlConnection))
			{
				using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
				{
					while (sqlDataReader.Read())
					{
						DmsClassicQuery dmsClassicQuery = new DmsClassicQuery
						{
							Id = Convert.ToInt32(value: sqlDataReader[0], provider: CultureInfo.CurrentCulture),
							Name = Convert.ToString(value: sqlDataReader[1], provider: CultureInfo.CurrentCulture)
						};
						((OptionalMigrationWorkType)dmsClassicQuery).Description = Convert.ToString(value: sqlDataReader[2], provider: CultureInfo.CurrentCulture);
						result.Add(item: dmsClassicQuery);
					}
				}
			}
			return result;
		}

		/// <summary>
		///     Gets the user queries without conditions.
		/// </summary>
		/// <param name="sqlConnection">The SQL connection.</param>
		/// <returns>The user queries</returns>
		List<DmsClassicQuery> GetUserQueriesWithoutConditions(SqlConnection sqlConnection)
		{
			List<DmsClassicQuery> result = new List<DmsClassicQuery>();
			// The LEFT JOIN keeps a filter whose creator id has no matching account row; its user
			// columns then come back as DBNull, which is handled below.
			using (SqlCommand sqlCommand = new SqlCommand(cmdText: "SELECT u_dms_filter.id, u_dms_filter.name, u_dms_filter.beschreibung, xsusr_schema.anmeldename, xsusr_schema.vollname FROM u_dms_filter LEFT JOIN xsusr_schema ON u_dms_filter.ersteller = xsusr_schema.id WHERE ersteller IS NOT NULL AND standard = 0", connection: sqlConnection))
			{
				using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
				{
					while (sqlDataReader.Read())
					{
						DmsClassicQuery dmsClassicQuery = new DmsClassicQuery
						{
							Id = Convert.ToInt32(value: sqlDataReader[0], provider: CultureInfo.CurrentCulture),
							Name = Convert.ToString(value: sqlDataReader[1], provider: CultureInfo.CurrentCulture)
						};
						((OptionalMigrationWorkType)dmsClassicQuery).Description = Convert.ToString(value: sqlDataReader[2], provider: CultureInfo.CurrentCulture);
						// DBNull user columns become empty strings, so User is always set for user
						// filters even when the account row is missing.
						dmsClassicQuery.User = new DmsClassicQueryUser
						{
							DisplayName = sqlDataReader[3] == DBNull.Value ? string.Empty : Convert.ToString(value: sqlDataReader[3], provider: CultureInfo.CurrentCulture),
							FullName = sqlDataReader[4] == DBNull.Value ? string.Empty : Convert.ToString(value: sqlDataReader[4], provider: CultureInfo.CurrentCulture)
						};
						result.Add(item: dmsClassicQuery);
					}
				}
			}
			return result;
		}

		/// <summary>
		///     Fills the query conditions.
		/// </summary>
		/// <param name="queries">The queries.</param>
		/// <param name="sqlConnection">The SQL connection.</param>
		void FillQueryConditions(List<DmsClassicQuery> queries, SqlConnection sqlConnection)
		{
			foreach (DmsClassicQuery query in queries)
			{
				this.FillQueryConditionsForQuery(query: query, sqlConnection: sqlConnection);
			}
		}

		/// <summary>
		///     Fills the query conditions for a query.
		/// </summary>
		/// <param name="query">The query.</param>
		/// <param name="sqlConnection">The SQL connection.</param>
		void FillQueryConditionsForQuery(DmsClassicQuery query, SqlConnection sqlConnection)
		{
			// Rows are ordered by reihenfolge, so parts are appended to QueryParts in their stored
			// sequence, e.g. condition, UND, condition. The heading comes from u_dms_spalten and
			// becomes an empty string when no column matches, because Convert.ToString turns
			// DBNull into an empty string.
			using (SqlCommand sqlCommand = new SqlCommand(cmdText: "SELECT a.bedingungstyp, a.klammertyp, a.operator, a.bedingung, a.werttyp, a.wertvon, b.ueberschrift FROM u_dms_filterbedingungen a LEFT JOIN u_dms_spalten b ON a.spalte = b.name WHERE a.filter = @filterid ORDER BY a.reihenfolge", connection: sqlConnection))
			{
				// The query is parameterised by the filter id and runs once per filter, so n
				// filters cost n+1 queries in total.
				sqlCommand.Parameters.AddWithValue(parameterName: "filterid", value: query.Id);
				using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
				{
					while (sqlDataReader.Read())
					{
						DmsClassicQueryPart queryPart = this.GetQueryPart(reader: sqlDataReader);
						// Rows of any type other than condition or operator produce null and are
						// left out, so QueryParts holds only those two kinds.
						if (queryPart != null)
						{
							query.QueryParts.Add(item: queryPart);
						}
					}
				}
			}
		}

		/// <summary>
		///     Gets the query part.
		/// </summary>
		/// <param name="reader">The reader.</param>
		/// <returns>The query part</returns>
		DmsClassicQueryPart GetQueryPart(DbDataReader reader)
		{
			// Column 0 (bedingungstyp) selects the kind of part: 3 builds a condition from columns
			// 3 to 6, and 2 builds an operator from column 2.
			short type = Convert.ToInt16(value: reader[0], provider: CultureInfo.CurrentCulture);
			switch (type)
			{
				// For value type 5, the raw text has True and False replaced by Ja and Nein, so
				// "True" becomes "Ja"; other value types keep the stored text unchanged.
				case 3:
					return new DmsClassicQueryCondition
					{
						Field = Convert.ToString(value: reader[6], provider: CultureInfo.CurrentCulture),
						Condition = GetCondition(condition: Convert.ToInt16(value: reader[3], provider: CultureInfo.CurrentCulture)),
						Value = Convert.ToInt16(value: reader[4], provider: CultureInfo.CurrentCulture) == 5
							? reader[5].ToString()
								.Replace(oldValue: "True", newValue: "Ja")
								.Replace(oldValue: "False", newValue: "Nein")
							: Convert.ToString(value: reader[5], provider: CultureInfo.CurrentCulture)
					};
				// Only column 2 is read for operators; an unknown operator code becomes an empty
				// Operator string through GetOperator.
				case 2:
					return new DmsClassicQueryOperator
					{
						Operator = GetOperator(operatorTyp: Convert.ToInt16(value: reader[2], provider: CultureInfo.CurrentCulture))
					};
			}
			return null;
		}

		/// <summary>
		///     Replaces the placeholders.
		/// </summary>
		/// <param name="queries">The queries.</param>
		void ReplacePlaceholders(List<DmsClassicQuery> queries)
		{
			foreach (DmsClassicQuery query in queries)
			{
				// OfType skips operator parts, which have no Value to rewrite.
				foreach (DmsClassicQueryCondition part in query.QueryParts.OfType<DmsClassicQueryCondition>())
				{
					this.ReplacePlaceholderInCondition(dmsClassicQueryCondition: part);
				}
			}
		}

		/// <summary>
		///     Gets the condition.
		/// </summary>
		/// <param name="condition">The condition value.</param>
		/// <returns>The condition string</returns>
		static string GetCondition(int condition)
		{
			// Maps stored comparison codes to labels. Codes 4 and 7, or any value outside the
			// listed cases, fall through to an empty string rather than an error.
			switch (condition)
			{
				case 1:
					return "gleich";
				case 2:
					return "größer";
				case 3:
					return "kleiner";
				case 5:
					return "größer gleich";
				case 6:
					return "kleiner gleich";
				case 8:
					return "enthält";
				case 9:
					return "ungleich";
			}
			return string.Empty;
		}

		/// <summary>
		///     Gets the operator.
		/// </summary>
		/// <param name="operatorTyp">The operator TYP.</param>
		/// <returns>The operator as string</returns>
		static string GetOperator(int operatorTyp)
		{
			// Only codes 1 and 2 are known; any other code yields an empty string.
			switch (operatorTyp)
			{
				case 1:
					return "UND";
				case 2:
					return "ODER";
			}
			return string.Empty;
		}

		/// <summary>
		///     Replaces the placeholder in condition with a corresponding existing value.The function is called at the end of the
		///     queries retrieval, where all parts has been loaded from the database
		/// </summary>
		/// <param name="dmsClassicQueryCondition">The DMS classic query condition.</param>
		void ReplacePlaceholderInCondition(DmsClassicQueryCondition dmsClassicQueryCondition)
		{
			// Every key is tried on every value, so one value can contain several tokens; matching
			// is case-sensitive. For example, "(UserInput)" becomes "Nachträgliche Eingabe" and "3
			// @@Weeks" becomes "3 Woche(n)".
			foreach (string placeholderKey in this.Placeholders.Keys)
			{
				dmsClassicQueryCondition.Value = dmsClassicQueryCondition.Value.Replace(oldValue: placeholderKey, newValue: this.Placeholders[placeholderKey]);
			}
		}
	}
}
