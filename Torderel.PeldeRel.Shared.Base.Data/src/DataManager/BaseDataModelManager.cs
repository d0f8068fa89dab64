/*
 * Supplies the shared machinery for record managers: subclasses provide the SQL text, and the
 * protected Read, Insert, Update and Delete methods do the rest. They turn LINQ filters into a
 * parameterised WHERE clause, fill parameters from mapped properties and run the command on a
 * connection handler's connection and transaction. Each failure is traced and then rethrown as
 * DmsDataAccessException. State flags drive the flow: rows read become Existing, successful writes
 * move a record from New to Existing, and Save uses these flags to choose Update or Insert. The
 * connection manager comes from the WorkItem, so SetEnvironmentInfoUnit must run before the first
 * database call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;

using Torderel.PeldeRel.Shared.Base.Data.Linq;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data.Services;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
	public abstract class BaseDataModelManager<TDto> : IDmsDataModelExtendedAccess<TDto>, IDmsDataModelAccess<TDto>, IEnvironmentInfoExtensible
		where TDto : class, IDmsBaseDto
	{
		/// <summary>
		/// These three fields are filled on first use by the properties below and then kept for the
		/// life of the manager.
		/// </summary>
		private IDmsDataModelConnectionManager _dataModelConnectionManager;
		private IDmsDataMappingService _dataMappingService;
		private IDmsDataMappingInfoService _dataMappingInfoService;

		/// <summary>
		/// This is set only through SetEnvironmentInfoUnit. DataModelConnectionManager reads its
		/// Services, so any database call fails while it is still null.
		/// </summary>
		protected WorkItem WorkItem { get; set; }

        protected IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                // The outer null check keeps later calls from opening a trace scope.
                // LazyInitializer ensures that concurrent first calls store one instance, and its
                // result is assigned back to the same field.
                if (_dataModelConnectionManager == null)
                {
                    using (DmsRecorder.RecordScope(Reasons.Standard, DataModelManagerModule.DataModelConnectionManager))
                    {
                        _dataModelConnectionManager = LazyInitializer.EnsureInitialized(
                            ref _dataModelConnectionManager,
                            () => WorkItem.Services.Get< IDmsDataModelConnectionManager >());
                    }
                }

                return _dataModelConnectionManager;
            }
        }

		protected IDmsDataMappingService DataMappingService
		{
			get {
				if (_dataMappingService == null)
				{
					_dataMappingService = LazyInitializer.EnsureInitialized(
						ref _dataMappingService,
						() => DmsServiceProvider.GetService<IDmsDataMappingService>());
				}

				return _dataMappingService;
			}
		}

		protected IDmsDataMappingInfoService DataMappingInfoService
		{
			get {
				if (_dataMappingInfoService == null)
				{
					_dataMappingInfoService = LazyInitializer.EnsureInitialized(
						ref _dataMappingInfoService,
						() => DmsServiceProvider.GetService<IDmsDataMappingInfoService>());
				}

				return _dataMappingInfoService;
			}
		}

		public abstract IDmsDataModelOperations<TDto> QueryOperator(
			params Expression<Func<TDto, bool>>[] filterExpressions);

		/// <summary>
		/// Wraps this manager in a result object; nothing is read from the database here.
		/// </summary>
		public IDmsDataModelAccessResult<TDto> ReadMultiple()
		{
			return new DmsDataModelAccessResult<TDto>(this);
		}

		public abstract IEnumerable<TDto> Read(
			params Expression<Func<TDto, bool>>[] filterExpressions);

		public virtual TDto ReadSingle(
			params Expression<Func<TDto, bool>>[] filterExpressions)
		{
			// SingleOrDefault returns null when no row matches and throws
			// InvalidOperationException when the filters match more than one row.
			return this.Read(filterExpressions).SingleOrDefault();
		}

		public abstract void Update(
			TDto dto);

		public abstract void Insert(
			TDto dto);

		/// <summary>
		/// Writes only a record that is modified and not flagged Delete. A record flagged Existing
		/// is updated, and any other is inserted. For example, a new modified record lacks Existing
		/// and goes to Insert, which then marks it Existing, so the next Save after further changes
		/// updates it. An unmodified record is left untouched.
		/// </summary>
		public virtual void Save(
			TDto dto)
		{
			// modified?

			if (dto.Modified 
				&& (!dto.AsStateAlterable().HasState(AlterStates.Delete)))
			{
				// selection of concrete operation:

				if (dto.AsStateAlterable().HasState(AlterStates.Existing))
				{
					// modified record

					this.Update(dto);
				}
				else 
				{
					// new record in storage (non-existing)

					this.Insert(dto);
				}
			}
		}

		public abstract int Delete(
			Expression<Func<TDto, bool>> filterExpression);


		/// <summary>
		/// selectStatement must carry neither a WHERE of its own nor a trailing ';', because "
		/// WHERE " plus the converted clause and a closing ';' are appended to it.
		/// </summary>
		protected IList<TDto> Read(
			string selectStatement,
			params Expression[] filterExpressions)
		{
			using (IRecorderScope scope = DmsRecorder.RecordScope(
                Reasons.Standard, DataModelManagerModule.Read))
			{
				try
				{
					IList<TDto> fields = new List<TDto>();

					using (IConnectionHandler connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
					{
						// -- build sql-statement (query and where-clause):

						// compose where-clause based on filter-expressions:

						string whereClause;
						IDictionary<string, object> parameters;

						// The WHERE text and the values for its parameters come from one
						// conversion, so the parameter names in the clause match the dictionary
						// keys.
						this.GetWhereClauseFromFilterExpressions(out whereClause, out parameters, filterExpressions);

						using (SqlCommand query = new SqlCommand(
						    selectStatement + (string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause) + ";",
						    connectionHandler.SqlConnection,
						    connectionHandler.SqlTransaction))
						{
							// add parameters to sql-command:

							AddSqlParameters(query, parameters);

							// read data result:

							using (SqlDataReader reader = query.ExecuteReader(CommandBehavior.Default))
							{
                                // Each row is mapped to a new record through
                                // DoMappingFromSqlDataReader while the reader is positioned on
                                // that row.
                                while (reader.Read())
								{
									// use services for mapping:

									TDto resultDto = this.DoMappingFromSqlDataReader(reader);

									// set existing state of the created data transfer object:

									if (resultDto != null)
									{
                                        // Rows from storage are marked Existing and lose any
                                        // Delete flag, so a later Save updates them instead of
                                        // inserting them.
                                        resultDto.AsStateAlterable().SetState(AlterStates.Existing);
                                        resultDto.AsStateAlterable().RemoveState(AlterStates.Delete);
									}

									// A null mapping result is still added, so the list holds one
									// entry per row read and the recorded count equals the row
									// count.
									fields.Add(resultDto);
								}
							}
						}
					}

					scope.SetScopeReturnValue(fields.Count);

					return fields;
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(DataModelManagerModule.Read, ex);

					// Any failure, including a mapping error, is traced and rethrown wrapped. The
					// filters are flattened into the message and the original exception is kept as
					// the inner one.
					throw new DmsDataAccessException(
						string.Format("Error while reading data transfer object with filter expression(s). {0}",
							filterExpressions.Flatten()), ex);
				}
			}
		}

		protected int Update(
			string updateStatement,
			TDto dto)
		{
			using (IRecorderScope scope = DmsRecorder.RecordScope(
                Reasons.Standard, DataModelManagerModule.Update))
			{
				try
				{
					using (IConnectionHandler connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
					{
						using (SqlCommand cmd = new SqlCommand(
						           updateStatement,
						           connectionHandler.SqlConnection,
						           connectionHandler.SqlTransaction))
						{
							// add parameters to sql-command:

							this.AddPropertiesAsSqlParameters(dto, cmd);

							// execute data manipulation operation (insert, update, ...):

							int returnValue = cmd.ExecuteNonQuery();
							// Existing is set and New removed only when at least one row was
							// changed. With 0 rows affected, the record keeps the flags it had.
							if (returnValue > 0)
							{
								dto.AsStateAlterable().SetState(AlterStates.Existing);
								dto.AsStateAlterable().RemoveState(AlterStates.New);
							}

							scope.SetScopeReturnValue(returnValue);

							return returnValue;
						}
					}
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(DataModelManagerModule.Update, ex);

					throw new DmsDataAccessException(
						string.Format("Error while updating data transfer object. {0}", dto), ex);
				}
			}
		}

		protected object Insert(
			string insertStatement,
			TDto dto)
		{
			using (IRecorderScope scope = DmsRecorder.RecordScope(
                Reasons.Standard, DataModelManagerModule.Insert))
			{
				try
				{
					using (IConnectionHandler connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
					{
						using (SqlCommand cmd = new SqlCommand(
						           insertStatement,
						           connectionHandler.SqlConnection,
						           connectionHandler.SqlTransaction))
						{
							// add parameters to sql-command:

							this.AddPropertiesAsSqlParameters(dto, cmd);

							// execute data manipulation operation (add, update, ...):

							object returnValue = cmd.ExecuteScalar();

							// Unlike Update, the flags change whenever the statement completes
							// without error, whatever scalar it returns.
							dto.AsStateAlterable().SetState(AlterStates.Existing);
							dto.AsStateAlterable().RemoveState(AlterStates.New);

							scope.SetScopeReturnValue(returnValue);

							// This is the first column of the first row, or null when the
							// statement produces no result set.
							return returnValue;
						}
					}
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(DataModelManagerModule.Insert, ex);

					throw new DmsDataAccessException(
						string.Format("Error while inserting data transfer object. {0}", dto), ex);
				}
			}
		}

		protected int Delete(
			string deleteStatement,
			params Expression[] filterExpressions)
		{
			using (IRecorderScope scope = DmsRecorder.RecordScope(
                Reasons.Standard, DataModelManagerModule.Delete))
			{
				try
				{
					using (IConnectionHandler connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
					{
						// -- build sql-statement (query and where-clause):

						// compose where-clause based on filter-expressions:
						string whereClause;
						IDictionary<string, object> parameters;
						// With no filter array, whereClause stays empty and the DELETE runs
						// unrestricted over the whole table.
						this.GetWhereClauseFromFilterExpressions(out whereClause, out parameters, filterExpressions);

						using (SqlCommand query = new SqlCommand(
						    deleteStatement + (string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause) + ";",
						    connectionHandler.SqlConnection,
						    connectionHandler.SqlTransaction))
						{
							// add parameters to sql-command:
							AddSqlParameters(query, parameters);

							int returnValue = query.ExecuteNonQuery();
							scope.SetScopeReturnValue(returnValue);

							return returnValue;
						}
					}
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(DataModelManagerModule.Delete, ex);

					throw new DmsDataAccessException(
						string.Format("Error while deleting data transfer objects with filter expression(s). {0}",
							filterExpressions.Flatten()), ex);
				}
			}
		}

		// -- helper methods ------------

        protected static string GetNewSysRowId()
        {
            // Guid format "N" gives 32 hex digits without hyphens. They are upper-cased and padded
            // with '0' to 44 characters, so the result is always 32 digits followed by 12 zeros.
            return Guid.NewGuid().ToString("N").ToUpper().PadRight(44, '0');
        }

		protected void GetWhereClauseFromFilterExpressions(out string whereClause, out IDictionary<string, object> parameters, params Expression[] filterExpressions)
		{
			// When filterExpressions is null, whereClause stays null and parameters empty, so
			// callers append nothing and add no parameters.
			whereClause = null;
			parameters = new Dictionary<string, object>();

			if (filterExpressions != null)
			{
				// The converter receives the dictionary by ref and adds the values that the
				// returned clause refers to.
				whereClause = LinqToSqlConverter.GetWhereClause(ref parameters, filterExpressions);
			}
		}

		protected static void AddSqlParameters(SqlCommand cmd, IDictionary<string, object> parameters)
		{
			foreach (KeyValuePair<string, object> item in parameters)
			{
				// AddWithValue infers each parameter's SQL type from the runtime type of its
				// value.
				cmd.Parameters.AddWithValue(item.Key, item.Value);
			}
		}

		/// <summary>
		/// Runs any SQL with the given parameters on the handler's connection and transaction. The
		/// scope records the statement text and the result as a string, or "&lt;null&gt;" when
		/// nothing came back.
		/// </summary>
		internal object ExecuteScalar(string sqlStatement,	IReadOnlyDictionary<string, object> parameters)
		{
			object result;

			using (IRecorderScope scope = DmsRecorder.RecordScope(
                 Reasons.Standard, DataModelManagerModule.ExecuteScalar, sqlStatement, null, this))
			{
				try
				{
					using (IConnectionHandler connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
					{
						using (SqlCommand cmd = new SqlCommand(sqlStatement, connectionHandler.SqlConnection,
							connectionHandler.SqlTransaction))
						{
							AddSqlParameters(cmd, parameters as IDictionary<string, object>);

							result = cmd.ExecuteScalar();
						}
					}
				}
				catch(Exception ex)
				{
					DmsRecorder.RecordError(DataModelManagerModule.ExecuteScalar, ex);

					throw new DmsDataAccessException("ERROR while executing scalar-operation '" + sqlStatement + "'", ex);
				}

				scope.SetScopeReturnValue(result?.ToString() ?? "<null>");
			}

			return result;
		}

        /// <summary>
        /// Adds one parameter per mapped property and one per related column, each named after its
        /// mapped column, so the caller's SQL must use those names.
        /// </summary>
        protected virtual void AddPropertiesAsSqlParameters(TDto dto, SqlCommand cmd)
		{
			if (dto == null)
			{
				throw new ArgumentNullException("dto", "dto is <null>!");
			}

			if (cmd == null)
			{
				throw new ArgumentNullException("cmd", "cmd is <null>!");
			}

			try
			{
				// Mapping infos are looked up by the record's runtime type, not by TDto.
				using (IRecorderScope scope = DmsRecorder.RecordScope(
                    Reasons.Detailed, DataModelManagerModule.AddPropertiesAsSqlParameters, dto.GetType().Name))
				{
					// get all mapping-infos (used to add all paramters to sql-command):
					var mappingInfos = this.DataMappingInfoService.GetMappingInfos(dto.GetType());

					//get all mapping-infos for relations (used to add all paramters for related dtos to sql-command):
					var mappingInfosRelated = this.DataMappingInfoService.GetMappingInfosForRelations(dto.GetType());
					if (mappingInfos != null)
					{
						this.AddPropertyValueAsSqlParameter(dto, mappingInfos, mappingInfosRelated, cmd);
					}
					else
					{
						scope.RecordInformation("NO mapping-info found!");

						// This exception is caught just below and wrapped again. The outer message
						// names the record type, and this exception becomes its inner one.
						throw new DmsDataAccessException("NO mapping-info FOUND!");
					}
				}
			}
			catch (Exception ex)
			{
				DmsRecorder.RecordError(DataModelManagerModule.AddPropertiesAsSqlParameters, ex);

				throw new DmsDataAccessException(string.Format(CultureInfo.CurrentCulture,
					"error filling SQL parameters: {0}", dto.GetType().Name), ex);
			}
		}

		private void AddPropertyValueAsSqlParameter(TDto dto, IEnumerable<DataMappingInfo> mappingInfos,
			IEnumerable<DataMappingInfoForRelations> mappingInfosRelated, SqlCommand cmd)
		{
			if (dto == null)
			{
				throw new ArgumentNullException("dto", "NO dto given");
			}

			if (mappingInfos == null)
			{
				throw new ArgumentNullException("mappingInfos", "NO mapping-infos given");
			}

			if (cmd == null)
			{
				throw new ArgumentNullException("cmd", "NO SqlCommand instance");
			}

			foreach (var mappingInfo in mappingInfos)
			{
				// Entries lacking a property or a column name only produce a warning, so their
				// column gets no parameter.
				if ((mappingInfo.Property != null) && !string.IsNullOrEmpty(mappingInfo.ColumnName))
				{
					var parameterValue = mappingInfo.Property.GetValue(dto, null);
					var parameterValueSqlConverted = this.GetParameterValue(parameterValue);

                    // The value passes through GetParameterValue, so null and the empty string
                    // reach the database as NULL.
                    cmd.Parameters.AddWithValue(mappingInfo.ColumnName, parameterValueSqlConverted);
				}
				else
				{
                    DmsRecorder.RecordWarning(Reasons.Detailed, DataModelManagerModule.AddPropertyValueAsSqlParameter,
                        null, "NO valid property-info");
                }
            }

			// add related dto elements, too:
			if (mappingInfosRelated != null)
			{
				this.AddPropertyValuesOfRelatedObjectsAsSqlParameter(dto, mappingInfosRelated, cmd);
			}
		}

		private void AddPropertyValuesOfRelatedObjectsAsSqlParameter(TDto dto, IEnumerable<DataMappingInfoForRelations> mappingInfosRelated, SqlCommand cmd)
		{
			if (dto == null)
			{
				throw new ArgumentNullException("dto");
			}

			if (cmd == null)
			{
				throw new ArgumentNullException("cmd");
			}

			// The owning table's name forms part of the key used below to find which property of
			// the related record supplies each column.
			string tableName = dto.AsMappingInfoProvider().TableName;

			if (mappingInfosRelated != null)
			{
				foreach (var item in mappingInfosRelated)
				{
					string tableNameOfRelatedDto = null;
					IDmsBaseDto relatedDto = null;

					if (item.Property != null)
					{
						tableNameOfRelatedDto = DataMappingInfoService.GetTableNameFromDtoType(item.Property.PropertyType);
						relatedDto = item.Property.GetValue(dto, null) as IDmsBaseDto;
					}

					// A relation is skipped when its related object is null, its type has no table
					// name or it lists no columns. In that case those columns get no parameter at
					// all.
					if ((item.ColumnNames != null) && (relatedDto != null) && !string.IsNullOrEmpty(tableNameOfRelatedDto))
					{
						foreach (var columnName in item.ColumnNames)
						{
							// For owning table T, column C and related table R, the key built from
							// T, C and R names the related property. That property is read by
							// reflection on the related object's runtime type, and its value
							// becomes parameter C.
							var propertyNameOfRelatedDto = DmsDataMappingMetadata.GetRelatedPropertyName(
								DmsDataMappingMetadata.MakeKeyForDestinationColumn(tableName, columnName, tableNameOfRelatedDto));

							// get property-value via real type of the referenced dto ...
							object propertyValue = relatedDto.GetType().InvokeMember(propertyNameOfRelatedDto, BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance,
								null, relatedDto, null);

							var parameterValueSqlConverted = this.GetParameterValue(propertyValue);

							cmd.Parameters.AddWithValue(columnName, parameterValueSqlConverted);
						}
					}
				}
			}
		}

        /// <summary>
        /// Maps null and the empty string to DBNull.Value. For example, null and "" both become
        /// NULL, while " " and 0 pass through unchanged.
        /// </summary>
        protected object GetParameterValue(object propertyValue)
		{
			object resultValue;

			// enforce empty DB-field:
			if (propertyValue == null)
			{
				// -> DB: <NULL>
				resultValue = DBNull.Value;
			}
			else
			{
				resultValue = propertyValue;

				// check for empty(!) string:
				if ((propertyValue is string) && string.IsNullOrEmpty(propertyValue as string))
				{
					// -> DB: <NULL>
					resultValue = DBNull.Value;
				}
			}

			return resultValue;
		}

        /// <summary>
        /// The method is virtual so a subclass can map rows itself. By default, the mapping service
        /// builds the record from the reader's current row.
        /// </summary>
        protected virtual TDto DoMappingFromSqlDataReader(SqlDataReader dataReader)
		{
			// using mapping-service ...:
			return DataMappingService.MapToDto<TDto, SqlDataReader>(dataReader);
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "WorkItem", Justification = "<Pending>")]
		public void SetEnvironmentInfoUnit<TInfoUnit>(TInfoUnit infoUnit)
		{
			// Any other kind of info unit is ignored, leaving WorkItem as it was.
			if (infoUnit is WorkItem)
			{
				// The connection manager comes from the work item's services: another work item brings its own.
				if (!ReferenceEquals(this.WorkItem, infoUnit)) this._dataModelConnectionManager = null;
				this.WorkItem = infoUnit as WorkItem;
			}
		}
	}

}
