/*
 * Serves as the base for document index table managers, each bound by its constructor to one
 * schema and table. Statement texts, the column list and the data mapper are built lazily on first
 * use and then cached per instance. The column list comes from sys.columns, or from the I_ARCHIV
 * field definition when the database yields none, and feeds the SELECT text. The SELECT is
 * extended with an inner join on the table's access list, so reads return only documents visible
 * to the current user's effective ids. Update and delete texts are built from the table name and,
 * for UPDATE, from the first document given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Saperion;
using Torderel.PeldeRel.Shared.Saperion.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager {
	public abstract class DocumentDataModelManager : BaseDataModelManager<IDmsDocument> {
		#region constants
		/// <summary>
		/// Appended to the plain table name to name the access table, e.g. DOCS gives
		/// DOCSSysACLUserList.
		/// </summary>
		private const string AccessTablePostfix = "SysACLUserList";
		#endregion

		#region member-variables
		/// <summary>
		/// Cached SELECT text; once built it keeps the user ids that were valid at that moment.
		/// </summary>
		private string _selectStatement;
		private string _updateStatement;
		private string _deleteStatement;
		private IList<string> _dataColumns;
		private IDmsDataMapper _dataMapper;
		private string _mapperArgument;

		/// <summary>
		/// Shared by all subclasses and instances; it is resolved once and then reused.
		/// </summary>
		private static ICurrentUserInformation _currentUserInformation;
		#endregion
		#region construction/destruction
		protected DocumentDataModelManager(string dbSchemaName, string tableName) {
			DbSchemaName = dbSchemaName;
			TableName = tableName;
			// The fully qualified name is used for UPDATE, DELETE and the sys.columns lookup, e.g.
			// dbo and DOCS give [dbo].[DOCS].
			MakeFullyQualifiedTableName(dbSchemaName, tableName);
		}
		#endregion

		#region overrides
		/// <summary>Adds the properties of the given <paramref name="dto"/> as <code>SqlParameter</code>s of the given <paramref name="cmd"/>.</summary>
		/// <param name="dto">Object holding the properties that have to added as <code>SqlParameter</code>s.</param>
		/// <param name="cmd">Command to which the parameters will be added.</param>
		protected override void AddPropertiesAsSqlParameters(IDmsDocument dto, SqlCommand cmd) {
			if(dto == null)
				throw new ArgumentNullException("dto", "domain-object is <null>");
			if(cmd == null)
				throw new ArgumentNullException("cmd", "SQL command is <null>");

			// Only properties marked as data store information become parameters, and XXSYSID is
			// left out; this is the same filter BuildUpdateStatement uses, so each @name in the
			// UPDATE text has a matching parameter. The WHERE needs @SYSROWID, so that value must
			// come from one of the properties.
			using(DmsRecorder.RecordScope(opCode: DocumentDataModelManagersModule.AddPropertiesAsSqlParameters, recordActivityId: dto.UniqueDocId)) {
				foreach(var property in dto.Properties) {
					if(property.DataStoreInformation && !string.Equals(property.Name, "XXSYSID", StringComparison.OrdinalIgnoreCase)) {
						var value = GetParameterValue(property.DatastoreValue);
						cmd.Parameters.AddWithValue(property.Name, value);
					}
				}
			}
		}
		#endregion

		#region properties
		private string DbSchemaName { get; set; }
		private string TableName { get; set; }
		private string FullyQualifiedTableName { get; set; }
		private string MapperArgument {
			get {
				// Built once, e.g. table DOCS gives IDmsDocument_SqlDataReader_DOCS, the argument
				// used to look up the data mapper.
				if(_mapperArgument == null)
					_mapperArgument = string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}{3}{4}",
						typeof(IDmsDocument).Name, "_", typeof(SqlDataReader).Name, "_", TableName);

				return _mapperArgument;
			}
		}

		protected string SelectStatement {
			// EnsureInitialized runs BuildSelectStatement only while the field is null; the text
			// is then reused for every later read of this instance.
			get { return string.IsNullOrEmpty(_selectStatement) ? _selectStatement = LazyInitializer.EnsureInitialized(ref _selectStatement, BuildSelectStatement) : _selectStatement; }
		}

		protected IEnumerable<string> DataColumns {
			// Columns are fetched once per instance, from the database first and from the BDO
			// definition as fallback.
			get { return _dataColumns ?? (_dataColumns = LazyInitializer.EnsureInitialized(ref _dataColumns, RetrieveDataColumnsWithBdoFallback)); }
		}

		protected IDmsDataMapper DocumentDataMapper {
			get { return _dataMapper ?? (_dataMapper = LazyInitializer.EnsureInitialized(ref _dataMapper, GetDataMapperForDocumentContext)); }
		}

		protected static ICurrentUserInformation CurrentUserInformation {
			get {
				// Fetched from the service provider on first access; later calls return the same
				// instance.
				if(_currentUserInformation == null) {
					_currentUserInformation = DmsServiceProvider.GetDto<ICurrentUserInformation>();
				}
				return _currentUserInformation;
			}
		}
		#endregion

		#region member-functions

		protected string GetUpdateStatement(IDmsDocument document) {
			// The text is built from the first document passed and reused for all later ones, so
			// every document updated through one instance needs the same set of data store
			// properties.
			if(string.IsNullOrEmpty(_updateStatement))
				_updateStatement = LazyInitializer.EnsureInitialized(ref _updateStatement, () => BuildUpdateStatement(document));

			return _updateStatement;
		}

		protected string GetDeleteStatement() {
			if(string.IsNullOrEmpty(_deleteStatement))
				_deleteStatement = LazyInitializer.EnsureInitialized(ref _deleteStatement, () => BuildDeleteStatement());

			return _deleteStatement;
		}

		protected void GuardSysIndexStateForUpdate(IDmsDocument document) {
			if(document == null)
				throw new ArgumentNullException("document", "NO document-instance has been given!");
			// Values above 65000 are kept as they are; any other value, e.g. 3, is reset to 1.
			if(document.SysIndexState > 65000)
				return;

			// Reset additional flags
			document.SysIndexState = 1;
		}

		protected void GuardSysIndexStateForDirectDelete(IDmsDocument document) {
			if(document == null)
				throw new ArgumentNullException("document", "NO document-instance has been given!");

			// Only a document whose SysIndexState is exactly 65663 may be deleted directly; any
			// other value throws before a statement is used.
			if(document.SysIndexState != 65663)
				throw new InvalidOperationException("Directly deleting from the indextables is NOT allowed with SysIndexState not being 65663");
		}
		#endregion

		#region helpers
		/// <summary>Generates the SQL-statement for SELECT.</summary>
		/// <returns></returns>
		private string BuildSelectStatement() {
			string result;

			using(DmsRecorder.RecordScope(opCode: DocumentDataModelManagersModule.BuildSelectStatement)) {
				var stmt = new StringBuilder("SELECT ");

				var isFirst = true;
				// Columns are joined as [A], [B]; for A, B and table DOCS the text becomes SELECT
				// [A], [B] FROM DOCS before the access join is added.
				foreach(string column in DataColumns) {
					if(!isFirst)
						stmt.Append(", ");

					stmt.Append("[");
					stmt.Append(column);
					stmt.Append("]");

					isFirst = false;
				}
				stmt.Append(" FROM ");
				stmt.Append(TableName);

				result = stmt.ToString();
				// The access join must follow the FROM clause because it attaches the alias
				// documents to the table just named.
				result = AddJoinForAcl(result);
			}

			return result;
		}

		/// <summary>Generates the SQL-statement for UPDATE.</summary>
		/// <param name="document">Instance based on which the SQL statement shall be generates</param>
		/// <returns></returns>
		private string BuildUpdateStatement(IDmsDocument document) {
			string result;

			using(var scope = DmsRecorder.RecordScope(opCode: DocumentDataModelManagersModule.BuildUpdateStatement)) {
				var stmt = new StringBuilder("UPDATE ");
				var isFirst = true;

				stmt.Append(FullyQualifiedTableName);
				stmt.Append(" SET ");

				// Properties that fail the filter are skipped without a separator, so isFirst only
				// turns false once a column has been written.
				foreach(var property in document.Properties) {
					if(property.DataStoreInformation && !string.Equals(property.Name, "XXSYSID", StringComparison.OrdinalIgnoreCase)) {
						if(!isFirst)
							stmt.Append(", ");

						stmt.Append(string.Format(CultureInfo.CurrentCulture, "[{0}] = @{0}", property.Name));

						isFirst = false;
					}
				}
				// Rows are matched by SYSROWID; e.g. properties A and SYSROWID on [dbo].[DOCS]
				// give UPDATE [dbo].[DOCS] SET [A] = @A, [SYSROWID] = @SYSROWID WHERE [SYSROWID] =
				// @SYSROWID;
				stmt.Append(" WHERE [SYSROWID] = @SYSROWID;");

				result = stmt.ToString();
				scope.SetScopeReturnValue(result);
			}

			return result;
		}

		/// <summary>Generates the SQL-statement for DELETE.</summary>
		/// <returns></returns>
		private string BuildDeleteStatement() {
			string result;

			using(var scope = DmsRecorder.RecordScope(opCode: DocumentDataModelManagersModule.BuildUpdateStatement)) {
				var stmt = new StringBuilder("DELETE ");
				stmt.Append(" FROM ");
				// The text has no WHERE clause of its own.
				stmt.Append(FullyQualifiedTableName);

				result = stmt.ToString();
				scope.SetScopeReturnValue(stmt);
			}
			return result;
		}

		/// <summary>Retrieves colums for the table <code>TableName</code> and falls back to BDO-def. if the retrieved list is empty.</summary>
		/// <returns>List of columns from database or BDO-definition.</returns>
		private IList<string> RetrieveDataColumnsWithBdoFallback() {
			// Try retrive columns from DB
			var result = RetrieveDataColumns();

			// Fallback...getting property-info from current BDO
			if(result == null || result.Count == 0)
				result = RetrieveDataColumnsForBdo();

			return result;
		}

		/// <summary>Retrieves colums for the table <code>TableName</code> from DB.</summary>
		/// <returns>List of columns from database or <null>, if not available</returns>
		private IList<string> RetrieveDataColumns() {
			IList<string> result = null;

			using(var scope = DmsRecorder.RecordScope(opCode: DocumentDataModelManagersModule.RetrieveDataColumns, activityId: TableName)) {
				scope.RecordInformation(@"SELECT name from sys.columns WHERE object_id = OBJECT_ID(@documentTableName)");

				using(var connectionHandler = DataModelConnectionManager.GetConnectionHandler()) {
					// The query runs on the handler's connection and transaction, so it takes part
					// in any transaction that handler holds.
					using(var sqlCmd = new SqlCommand(@"SELECT name from sys.columns WHERE object_id = OBJECT_ID(@documentTableName)", connectionHandler.SqlConnection, connectionHandler.SqlTransaction)) {
						sqlCmd.Parameters.AddWithValue("@documentTableName", FullyQualifiedTableName);

						using(var sqlReader = sqlCmd.ExecuteReader(CommandBehavior.Default)) {
							while(sqlReader.Read()) {
								// The list is created only when a row arrives, so a table with no
								// columns yields null and the caller falls back to the BDO
								// definition.
								if(result == null)
									result = new List<string>();

								var value = sqlReader["name"] as string;
								// Column names containing VOLLTEXT in any letter case are left out
								// of the column list; if every column is skipped, the empty list
								// also triggers the fallback.
								if(!string.IsNullOrEmpty(value) && !value.ToUpper(CultureInfo.CurrentCulture).Contains("VOLLTEXT"))
									result.Add(value);
							}
						} // END: using SqlDataReader
					} // END: using SQLCommand
				} // END: using SQL-Connection
			}

			return result;
		}

		/// <summary>Retrieves properties of mandatory BDO as fallback.</summary>
		/// <returns>List of properties from BDO or <null>, if not avaiable.</returns>
		private IList<string> RetrieveDataColumnsForBdo() {
			// Based on type of mandatory BDO-model
			var mandatoryProperties = new[] { "XHDOC", "XXUSER", "XXLEVEL", "XXFLAGS", "XXSYSID", "XXBEMERKUNG", "SYSROWID", "SYSINDEXSTATE", "SYSMODIFYUSER", "SYSTIMESTAMP", "SYSDOCTYPES" };

			IList<string> result = null;

			// ask for BDO-definition
			var columnProvider = DmsServiceProvider.GetService<IDdcFieldCollectionProvider>();
			// Without a registered provider or field collection the result stays null.
			var propertyCollection = columnProvider?.GetFieldCollection("I_ARCHIV");

			if(propertyCollection != null) {
				foreach(var currentProperty in propertyCollection) {
					// An empty field collection also leaves the result null, so the mandatory
					// names are only added to a non-empty definition.
					if(result == null)
						result = new List<string>();
					result.Add(currentProperty.Name);
				}

				// Always add mandatory-properties, if not already in (SID 1.6.1)
				if(result != null && result.Count > 0) {
					foreach(var newMandatoryPropertyName in mandatoryProperties) {
						// List.Contains compares case-sensitively, so a field named xxuser would
						// not stop XXUSER from being added.
						if(result.Contains(newMandatoryPropertyName))
							continue;

						result.Add(newMandatoryPropertyName);
					}
				}
			}

			return result;
		}

		/// <summary>Retrives the datamapper to use, based on current managers and DB-table name.</summary>
		/// <returns>Datamapper context for documents, which represents the proper level ( IDmsDocument > _ > SqlDataReader > _ > TABLENAME) </returns>
		private IDmsDataMapper GetDataMapperForDocumentContext() {
			IDmsDataMapper result;

			using(var scope = DmsRecorder.RecordScope(opCode: DocumentDataModelManagersModule.GetDataMapperForDocumentContext)) {
				result = DmsServiceProvider.GetService<IDmsDataMapper>(MapperArgument);

				// A missing mapper is recorded as <null> rather than failing here.
				scope.SetScopeReturnValue(result != null ? result.ToString() : "<null>");
			}
			return result;
		}

		/// <summary>Crafts a fully qualified table-name.</summary>
		/// <param name="dbSchemaName">Name of database-schema.</param>
		/// <param name="tableName">Name of database-table.</param>
		private void MakeFullyQualifiedTableName(string dbSchemaName, string tableName) {
			FullyQualifiedTableName = string.Format(CultureInfo.CurrentCulture, "[{0}].[{1}]", dbSchemaName, tableName);
		}

		/// <summary>Adds SQL-Join for ACL.</summary>
		/// <param name="statement">Statement to extends.</param>
		/// <returns>Statement extended with ACL query.</returns>
		private string AddJoinForAcl(string statement) {
			var userIds = CurrentUserInformation.EffectiveUserIds;
			// The leading 0 keeps the IN list non-empty, e.g. no ids give IN (0) and ids 5 and 7
			// give IN (0,5,7).
			var idString = new StringBuilder("0"); // workaround for when a user does not have any Ids

			foreach(int id in userIds) {
				idString.Append(",");
				idString.Append(id.ToString(CultureInfo.CurrentCulture));
			}
			var idStatement = idString.ToString();
			var accessTableName = TableName + AccessTablePostfix;
			var sb = new StringBuilder(statement);

			sb.Append(" ");
			sb.Append("as documents ");
			sb.Append("INNER JOIN ");
			// DISTINCT lets a document appear once even when several of the user's ids grant
			// access to it.
			sb.Append("(SELECT DISTINCT MULTISYSID FROM ");
			sb.Append(accessTableName);
			sb.Append(" WITH (NOLOCK) WHERE MULTIVAL IN (");
			sb.Append(idStatement);
			sb.Append(")) as accessables ");
			// The result, e.g. for DOCS, is SELECT ... FROM DOCS as documents INNER JOIN (SELECT
			// DISTINCT MULTISYSID FROM DOCSSysACLUserList WITH (NOLOCK) WHERE MULTIVAL IN (0,5,7))
			// as accessables ON documents.XXSYSID = accessables.MULTISYSID.
			sb.Append(" ON documents.XXSYSID = accessables.MULTISYSID ");
			return sb.ToString();
		}
		#endregion
	}

}
