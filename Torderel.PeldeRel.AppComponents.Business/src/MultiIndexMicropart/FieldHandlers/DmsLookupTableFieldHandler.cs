/*
 * Fills a field's pick list in the multi-index dialog from a lookup table configured on the
 * archive. GetInitialEditingInfo finds the archive's DDC field whose name matches the field's
 * physical name. The archive is taken from the dialog's state handler, or the default name is
 * used. It then runs that field's lookup definition as SQL through the Saperion application and
 * copies one column of each result document into a one-table DataSet on the editing info.
 * GetValueFieldGroup needs no lookup data and returns a group holding only the current field.
 */
#region Using Directives

using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Saperion;
using Torderel.PeldeRel.Shared.Saperion.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

#endregion

namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers
{
public sealed class DmsLookupTableFieldHandler : DmsBaseFieldHandler, IMultiIndexFieldHandler
{
	#region Constant and Read-Only Fields

	/// <summary>
	/// Archive name used when no IDmsMultiIndexStateHandler is registered in WorkItem.Services.
	/// </summary>
	private const string DefaultArchiveName = "I_ARCHIV";
	/// <summary>
	/// Name of the single table that CreateDataTable puts into ListOfValues.
	/// </summary>
	private const string LookupTableName = "LookupTable";
	private const string MicropartTraceCategory = "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts";

	#endregion

	/// <summary>
	/// Filled on first access to DdcFieldsProvider. If the service lookup returned null, the field
	/// stays null and the next access queries again.
	/// </summary>
	private IDdcFieldCollectionProvider _ddcFieldsProvider;

	#region IMultiIndexFieldHandler Members

	public void GetInitialEditingInfo(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
	{
		GuardEditingInfo(editingInfo);

		using (var scope = DmsRecorder.RecordScope(Reasons.Interface, OpCodes.MultiIndexDialog.FieldHandlersModule.LookupTableGetInitialEditingInfo,
		                                           editingInfo.Field.PhysicalName, MicropartTraceCategory, this))
		{
			try
			{
				// Null means the archive's field collection has no field whose name equals
				// PhysicalName, ignoring case. That is reported as a business exception below.
				var ddcField = GetDdcFieldForMultiIndexField(editingInfo.Field);

				if (ddcField != null)
				{
					scope.RecordInformation("DDC-field OK ({0})", ddcField.LookupTableDef);

					GetEditingInfoFromLookupTable(editingInfo, ddcField);

					scope.RecordInformation("data OK");
				}
				else
				{
					throw new DmsAppComponentsBusinessException("NO DDC-field (<null>)");
				}
			}
			catch (Exception ex)
			{
				// System exceptions pass through unrecorded. Every other exception is recorded.
				// Business exceptions are rethrown unchanged, including the one raised just above
				// for a missing DDC field. Anything else is wrapped, so callers see a
				// DmsAppComponentsBusinessException.
				if (ex.IsSystemException())
				{
					throw;
				}

				DmsRecorder.RecordError(Reasons.Error, OpCodes.MultiIndexDialog.FieldHandlersModule.LookupTableGetInitialEditingInfo,
				                        MicropartTraceCategory, ex);

				if (ex.IsOfType<DmsAppComponentsBusinessException>())
				{
					throw;
				}

				throw new DmsAppComponentsBusinessException("ERROR in GetInitialEditingInfo (Lookup-table)", ex);
			}
		}
	}

	public MultiIndexValueFieldGroup GetValueFieldGroup(MultiIndexValueField currentField, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
	{
		GuardCurrentField(currentField);

		using (var scope = DmsRecorder.RecordScope(Reasons.Interface, OpCodes.MultiIndexDialog.FieldHandlersModule.LookupTableGetValueFieldGroup,
		                                           currentField.PhysicalName, MicropartTraceCategory, this))
		{
			try
			{
				// The group holds only the field itself. valueFields is not consulted.
				var result = new MultiIndexValueFieldGroup
				             {
					             ValueFields = new List<MultiIndexValueField>
					                           {
						                           currentField
					                           }
				             };

				return result;
			}
			catch (Exception ex)
			{
				if (ex.IsSystemException())
				{
					throw;
				}

				DmsRecorder.RecordError(Reasons.Error, OpCodes.MultiIndexDialog.FieldHandlersModule.LookupTableGetValueFieldGroup,
				                        MicropartTraceCategory, ex);

				if (ex.IsOfType<DmsAppComponentsBusinessException>())
				{
					throw;
				}

				throw new DmsAppComponentsBusinessException("ERROR in GetValueFieldGroup (Lookup-table)", ex);
			}
		}
	}

	#endregion

	#region Private Properties

	/// <summary>
	///  Gets the DDC-fields provider (Service).<br/>
	/// </summary>
	/// <value>The DDC-fields provider.</value>
	private IDdcFieldCollectionProvider DdcFieldsProvider
	{
		get
		{
			if (_ddcFieldsProvider == null)
			{
				// Resolved from the service provider once and reused for this instance's lifetime.
				_ddcFieldsProvider = DmsServiceProvider.GetService<IDdcFieldCollectionProvider>();
			}

			return _ddcFieldsProvider;
		}
	}

	#endregion

	#region Private Instance Functions

	/// <summary>
	/// Gets the DDC-field for the given MultiIndex-field.<br/>
	/// </summary>
	/// <param name="multiIndexField">The MultiIndex-field.</param>
	/// <returns>The matching DDC-field.</returns>
	private IDdcField GetDdcFieldForMultiIndexField(MultiIndexField multiIndexField)
	{
		if (multiIndexField == null)
		{
			throw new ArgumentNullException("multiIndexField", "NO multiIndexField given!");
		}

		IDdcField result = null;

		using (var scope = DmsRecorder.RecordScope(Reasons.Interface, OpCodes.MultiIndexDialog.FieldHandlersModule.LookupTableGetDdcFieldForMultiIndexField,
		                                           multiIndexField.PhysicalName, MicropartTraceCategory, this))
		{
			var archiveName = GetCurrentArchiveName();

			scope.RecordInformation(archiveName);

			var archiveFields = DdcFieldsProvider.GetFieldCollection(archiveName);

			if (archiveFields != null)
			{
				// SingleOrDefault throws InvalidOperationException when two fields match ignoring
				// case, such as "Name" and "NAME". The catch in GetInitialEditingInfo then records
				// and wraps it.
				result = archiveFields.SingleOrDefault(field => string.Equals(field.Name, multiIndexField.PhysicalName, StringComparison.OrdinalIgnoreCase));
			}
			else
			{
				// A null collection for the archive is treated as an error. This differs from a
				// collection that merely lacks the field, which yields null.
				var message = string.Format(CultureInfo.CurrentCulture, "ERROR: NO DDC-fields for '{0}'", archiveName);

				scope.RecordInformation(message);

				throw new DmsAppComponentsBusinessException(message);
			}
		}

		return result;
	}

	/// <summary>
	/// Gets the current archive name.<br/>
	/// </summary>
	/// <returns>
	/// The current archive name.<br/>
	/// </returns>
	private string GetCurrentArchiveName()
	{
		string result;

		var dmsMultiIndexStateHandler = WorkItem.Services.Get<IDmsMultiIndexStateHandler>();

		if (dmsMultiIndexStateHandler != null)
		{
			result = dmsMultiIndexStateHandler.RequestData.ArchiveName;
		}
		else
		{
			result = DefaultArchiveName;
		}

		return result;
	}

	/// <summary>
	/// Gets the editings info from lookup-table.<br/>
	/// </summary>
	/// <param name="editingInfo">The editing info.</param>
	/// <param name="ddcField">The DDC-field.</param>
	private void GetEditingInfoFromLookupTable(MultiIndexFieldEditingInfo editingInfo, IDdcField ddcField)
	{
		#region Parameter check

		if (editingInfo == null)
		{
			throw new ArgumentNullException("editingInfo", "NO editingInfo given!");
		}
		if (ddcField == null)
		{
			throw new ArgumentNullException("ddcField", "NO ddcField given!");
		}

		#endregion

		using (var scope = DmsRecorder.RecordScope(Reasons.Interface, OpCodes.MultiIndexDialog.FieldHandlersModule.LookupTableGetEditingInfoFromLookupTable,
		                                           ddcField.LookupTableDef + " | " + ddcField.LookupTableField, MicropartTraceCategory, this))
		{
			var lookupDef = ddcField.LookupTableDef;
			var lookupField = ddcField.LookupTableField;

			scope.RecordInformation("Initial data - lookup-table: " + lookupDef + " | lookup-field: " + lookupField);

			// If the field has no lookup table, or the definition or column name is empty, the
			// method returns without touching editingInfo. ListOfValues, ListSet and DisplayMember
			// keep their previous state.
			if (ddcField.HasLookupTable && !string.IsNullOrEmpty(lookupDef) && !string.IsNullOrEmpty(lookupField))
			{
				var application = DmsServiceProvider.GetService<ISaperionApplication>();

				if (application != null)
				{
					// The lookup definition is passed as the SQL text. The cursor is disposed when
					// the block ends, even if reading a row throws.
					using (var cursor = application.SelectSql(lookupDef))
					{
						var cursorCount = cursor.Count;

						scope.RecordInformation(string.Format("cursor-count: {0}", cursorCount));

						// The loop is bounded by the count read before iterating, not by the
						// cursor's own end state. For example, with a count of 3 it makes exactly
						// three passes, whatever Next does.
						var index = 0;

						// Built only after SelectSql succeeded, so a failing query leaves any
						// earlier list in place. Any earlier tables are replaced rather than
						// appended to.
						CreateDataTable(editingInfo.ListOfValues, new[]
						                                          {
							                                          lookupField
						                                          });

						scope.RecordInformation("table created from field: " + lookupField);

						cursor.First();

						while (index < cursorCount)
						{
							var doc = cursor.Document;

							if (doc != null)
							{
								var fieldValue = doc.GetProperty(lookupField);

								scope.RecordInformation("field: " + lookupField + " | value: " + fieldValue);

								// Tables[0] is the table just built, with one string column named
								// after lookupField.
								var row = editingInfo.ListOfValues.Tables[0].NewRow();

								row[lookupField] = fieldValue;

								scope.RecordInformation("field-value SET");

								editingInfo.ListOfValues.Tables[0].Rows.Add(row);

								scope.RecordInformation("row ADDED");
							}
							else
							{
								// A null document adds no row, but the cursor and index still
								// advance below, so later rows stay aligned.
								scope.RecordInformation(string.Format("WARNING: document is <null> at index {0}", index));
							}

							cursor.Next();

							++index;
						}

						// Set even when the cursor returned no rows, which gives an empty pick
						// list bound to lookupField.
						editingInfo.ListSet = true;
						editingInfo.DisplayMember = lookupField;
					}
				}
				else
				{
					throw new DmsBusinessException("Saperion-application is <null>!");
				}
			}
		}
	}

	/// <summary>
	/// Creates the data-table for lookup-table.<br/>
	/// </summary>
	/// <param name="dataSet">The data-set.</param>
	/// <param name="dataColumns">The data-columns.</param>
	private void CreateDataTable(DataSet dataSet, string[] dataColumns)
	{
		#region Parameter check

		if (dataSet == null)
		{
			throw new ArgumentNullException("dataSet", "NO dataSet given!");
		}
		// An empty column array is rejected the same way as null.
		if (dataColumns == null || dataColumns.Length == 0)
		{
			throw new ArgumentNullException("dataColumns", "NO dataColumns given!");
		}

		#endregion

		// Clearing first guarantees that index 0 is the LookupTable added next. Callers rely on
		// that through Tables[0].
		if (dataSet.Tables.Count > 0)
		{
			dataSet.Tables.Clear();
		}

		dataSet.Tables.Add(LookupTableName);

		foreach (var columnName in dataColumns)
		{
			// Every column is typed string, whatever the values the cursor delivers.
			dataSet.Tables[0].Columns.Add(columnName, typeof(string));
		}
	}

	#endregion
}
}
