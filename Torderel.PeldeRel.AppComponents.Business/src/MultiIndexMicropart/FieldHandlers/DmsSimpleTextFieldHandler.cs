/*
 * Serves plain text fields in the multi-index dialog. It leaves editing info unchanged and returns
 * each field as its own single-member group. Validation picks a rule by the field's FormatType
 * from one lazily built table, where only "CommonDate" has a rule. That rule picks by PhysicalName
 * from a second table, and the listed names are checked as full dates by DmsFullDateValidator.
 * Empty values, and any format or name not in the tables, are accepted.
 */
#region Using Directives

using Torderel.PeldeRel.AppComponents.Business.Microparts;
using Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.Validators;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using System;
using System.Collections.Generic;

#endregion

namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.FieldHandlers
{
public sealed class DmsSimpleTextFieldHandler : DmsBaseMicropartService, IMultiIndexFieldHandler, IMultiIndexFieldValueValidator
{
	#region Constant Fields

	private const string MicropartTraceCategory = "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts";

	#endregion

	/// <summary>
	/// Created on first use by FullDateValidator, from this instance's WorkItem.
	/// </summary>
	private DmsFullDateValidator _fullDateValidator;
	/// <summary>
	/// Both strategy tables are built on first access and kept for the instance's lifetime.
	/// </summary>
	private IReadOnlyDictionary<string, Func<MultiIndexField, string, bool>> _validationStrategies;
	private IReadOnlyDictionary<string, Func<MultiIndexField, string, string, bool, bool>> _dateValidationStrategies;

	#region IMultiIndexFieldHandler Members

	public void GetInitialEditingInfo(MultiIndexFieldEditingInfo editingInfo, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
	{
		// The only work here is the null check. No list or display member is set for text fields.
		if (editingInfo == null)
		{
			throw new ArgumentNullException("editingInfo", "NO editing-info given!");
		}
	}

	public MultiIndexValueFieldGroup GetValueFieldGroup(MultiIndexValueField currentField, IReadOnlyDictionary<string, MultiIndexValueField> valueFields)
	{
		// Uses this class's own guard, which rejects a null field or an empty PhysicalName.
		GuardCurrentField(currentField);

		using (var scope = DmsRecorder.RecordScope(Reasons.Interface, OpCodes.MultiIndexDialog.FieldHandlersModule.SimpleTextGetValueFieldGroup,
		                                           currentField.PhysicalName, MicropartTraceCategory, this))
		{
			// There is no try/catch here, so exceptions from the recorder propagate unrecorded and
			// unwrapped.
			var result = new MultiIndexValueFieldGroup
			             {
				             ValueFields = new List<MultiIndexValueField>
				                           {
					                           currentField
				                           }
			             };

			return result;
		}
	}

	#endregion

	#region IMultiIndexFieldValueValidator Members

	public bool ValidateValueForField(MultiIndexField field, string fieldValue)
	{
		#region Parameter check

		if (field == null)
		{
			throw new ArgumentNullException("field", "NO field given");
		}

		#endregion

		bool result;

		// The dictionary uses the default case-sensitive comparer. "commonDate" therefore finds no
		// rule and is accepted, and a null FormatType makes ContainsKey throw
		// ArgumentNullException.
		if (ValidationStrategies.ContainsKey(field.FormatType))
		{
			result = ValidationStrategies[field.FormatType](field, fieldValue);
		}
		else
		{
			// An unmatched format accepts any value, including null.
			result = true;
		}

		return result;
	}

	#endregion

	#region Properties

	private IReadOnlyDictionary<string, Func<MultiIndexField, string, bool>> ValidationStrategies
	{
		get
		{
			if (_validationStrategies == null)
			{
				// The delegates are bound to this instance, so every check shares its
				// FullDateValidator.
				_validationStrategies = new Dictionary<string, Func<MultiIndexField, string, bool>>
				                        {
					                        {
						                        "CommonDate", ValidateCommonDateField
					                        }
				                        };
			}

			return _validationStrategies;
		}
	}

	private IReadOnlyDictionary<string, Func<MultiIndexField, string, string, bool, bool>> DateValidationStrategies
	{
		get
		{
			if (_dateValidationStrategies == null)
			{
				// Physical names must match exactly, including case, for the full-date check to
				// apply.
				_dateValidationStrategies = new Dictionary<string, Func<MultiIndexField, string, string, bool, bool>>
				                            {
					                            {
						                            "RE_DATUM", ValidateFullDateValue
					                            },
					                            {
						                            "VERTRAGS_BEGINN", ValidateFullDateValue
					                            },
					                            {
						                            "VERTRAGS_ENDE", ValidateFullDateValue
					                            },
					                            {
						                            "BELEG_DATUM", ValidateFullDateValue
					                            },
					                            {
						                            "KOST_DATUM", ValidateFullDateValue
					                            }
				                            };
			}

			return _dateValidationStrategies;
		}
	}

	private DmsFullDateValidator FullDateValidator
	{
		get
		{
			if (_fullDateValidator == null)
			{
				_fullDateValidator = new DmsFullDateValidator(WorkItem);
			}

			return _fullDateValidator;
		}
	}

	#endregion

	#region Functions

	private void GuardCurrentField(MultiIndexValueField currentField)
	{
		if (currentField == null)
		{
			throw new ArgumentNullException("currentField", "NO current-field given!");
		}
		if (string.IsNullOrEmpty(currentField.PhysicalName))
		{
			throw new ArgumentException("NO physical-name for field!");
		}
	}

	private bool ValidateCommonDateField(MultiIndexField field, string fieldValue)
	{
		#region Parameter check

		if (field == null)
		{
			throw new ArgumentNullException("field", "NO field given!");
		}

		#endregion

		bool result;

		// An empty or null value passes before any name lookup, so this rule never makes a date
		// required.
		if (!string.IsNullOrEmpty(fieldValue))
		{
			if (DateValidationStrategies.ContainsKey(field.PhysicalName))
			{
				// The display name is passed as the name given to the validator, and dates in the
				// future are not requested.
				result = DateValidationStrategies[field.PhysicalName](field, fieldValue, field.DisplayName, false);
			}
			else
			{
				result = true;
			}
		}
		else
		{
			result = true;
		}

		return result;
	}

	private bool ValidateFullDateValue(MultiIndexField field, string fieldValue, string dateFieldName, bool inFuture = false)
	{
		#region Parameter check

		if (field == null)
		{
			throw new ArgumentNullException("field", "NO field given!");
		}

		#endregion

		// A null or empty name falls back to "Datum" before the value, name and inFuture flag
		// reach the validator.
		return FullDateValidator.ValidateFieldValue(field, fieldValue, !string.IsNullOrEmpty(dateFieldName) ? dateFieldName : "Datum", inFuture);
	}

	#endregion
}
}
