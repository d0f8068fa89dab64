/*
 * Turns a serialized analyzer result into suggested index values and into highlight areas for the
 * viewer. DeserializeAnalyzerData and DocumentAnalysisIsSuccessful parse the input through a
 * one-entry cache (last string plus its parsed object), and GetGeometriesByKey repeats the same
 * cache check, so calls with an unchanged string reuse one parsed object. Items are dispatched by
 * analyzer key to setters that validate the first alternative and store the result under
 * "Indexing.*" keys. GetAnalyzerDataItemKey maps those keys back so geometries can be found for a
 * field. The remaining methods pass document-type lookups on to the injected mapping managers.
 */
using System;
using PeldeRel.Business.Automation;
using PeldeRel.Dokumentekorb.Public.Viewer;
using PeldeRel.Pea.Client.Base;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.DocTray.Base;
using PeldeRel.Recognition;
using PeldeRel.Recognition.ServiceContracts;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
using PeldeRel.Recognition.ServiceContracts.Business;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.Extenders;
using Torderel.Framework.Messages;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using PeldeRel.Pea.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Pea.Client.Dms.Business
{
	using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
	using IPeaSubjectMappingManager = PeldeRel.Pea.Client.Base.InternalInterface.Business.IPeaSubjectMappingManager;


	[DmsIndexMaskExtenderAttribute(typeof(IDmsIndexMaskAutomationExtender))]
	public class DmsIndexMaskAutomationExtender : IDmsIndexMaskAutomationExtender
	{
		/// <summary>
		/// The serialized string that analyzerData was parsed from. A new input is compared against
		/// it to decide whether parsing can be skipped.
		/// </summary>
		private string lastUsedSerializedAnalyzerData;
		/// <summary>
		/// The parsed form of lastUsedSerializedAnalyzerData. If parsing returned null, this stays
		/// null and the same string keeps producing null without being parsed again.
		/// </summary>
		private AnalyserData analyzerData;

		[ServiceDependency]
		public IMessageManager MessageManager { get; set; }

		[ServiceDependency]
		public IPeaAssignmentMappingManager PeaAssignmentMappingManager { get; set; }

		[ServiceDependency]
		public IPeaSubjectMappingManager PeaSubjectMappingManager { get; set; }

		public bool IsActive { get; set; } = true;

		/// <summary>
		/// Succeeds for state Accepted on its own, or for Ok with no error and a non-null item
		/// list. Because &amp;&amp; binds tighter than ||, an Accepted result passes even if Error
		/// is set or Item is null.
		/// </summary>
		public bool DocumentAnalysisIsSuccessful(string serializedAnalyzerData)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				using (var itemSetMapping = new TraceScope(WorkflowModule.AnalysisSuccessful,
					"SerializedAnalyzerData deserialisieren und DocumentState prüfen"))
				{
					// Empty input, or input that parses to null, counts as unsuccessful.
					if (!DeserializeAndCacheAnalyserData(serializedAnalyzerData))
					{
						return false;
					}

					itemSetMapping.Done();
					return analyzerData.State == DocumentState.Accepted ||
					       analyzerData.State == DocumentState.AnalysisCompleted
					       && analyzerData.Error == ErrorType.None
					       && analyzerData.Item != null;
				}
			}
		}

		/// <summary>
		/// Result keys are "Indexing.*" names for the five known fields, and the analyzer's own key
		/// for any other field. Empty or unparsable input gives an empty dictionary, never null.
		/// </summary>
		public Dictionary<string, AutomationDataItem> DeserializeAnalyzerData(string serializedAnalyzerData)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				using (var itemSetMapping = new TraceScope(WorkflowModule.DeserializeAnalyserData,
					"SerializedAnalyzerData deserialisieren"))
				{
					var result = new Dictionary<string, AutomationDataItem>();
					if (!DeserializeAndCacheAnalyserData(serializedAnalyzerData))
					{
						return result;
					}

					using (var indexDataScope = new TraceScope(WorkflowModule.SetIndexData,
						"Indexdaten für Rückgabewert mit Key + AutomationDataItem umwandeln/aufbereiten"))
					{
						if (analyzerData.Item == null)
						{
							return result;
						}

						foreach (var analyserDataItem in analyzerData.Item)
						{
							// Skipping items without alternatives lets the setters read
							// Alternative[0] without checking. If the same key appears twice, the
							// setters keep the entry already stored.
							if (analyserDataItem.Alternative == null || analyserDataItem.Alternative.Count == 0)
							{
								continue;
							}

							MapAnalyzerDataItem(analyserDataItem, result);
						}

						indexDataScope.Done();
					}

					itemSetMapping.Done();
					return result;
				}
			}
		}

		/// <summary>
		/// Translates the index key into an analyzer key first. Unknown keys return an empty list
		/// before any parsing happens.
		/// </summary>
		public IList<ViewerGeometry> GetGeometriesByAutomationIndexingKey(string serializedAnalyzerData, string automationIndexingKey, string alternativeValue)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				string convertedKey = GetAnalyzerDataItemKey(automationIndexingKey);
				if (string.IsNullOrEmpty(convertedKey))
				{
					return new List<ViewerGeometry>();
				}

				return GetGeometriesByKey(serializedAnalyzerData, convertedKey, alternativeValue);
			}
		}

		/// <summary>
		/// A blank description gives -1, the same "not found" value the other lookups here use.
		/// </summary>
		public int GetPeaDocumentTypeId(string documentTypeDescription)
		{
			if (string.IsNullOrWhiteSpace(documentTypeDescription))
			{
				return -1;
			}

			return PeaSubjectMappingManager.GetDocumentTypeId(documentTypeDescription);
		}

		/// <summary>
		/// A negative id, or an id with no mapping entries, gives an empty list instead of calling
		/// GetOrderTypes.
		/// </summary>
		public List<string> GetPeaAssignmentOrderTypes(int peaDocTypId)
		{
			if (peaDocTypId < 0)
			{
				return new List<string>();
			}

			var mapping = PeaAssignmentMappingManager.GetMapping(peaDocTypId);
			if (mapping == null || mapping.Count == 0)
			{
				return new List<string>();
			}

			return PeaAssignmentMappingManager.GetOrderTypes(mapping);
		}

		/// <summary>
		/// Same as the int overload, but the mapping is looked up by a string id, and null or empty
		/// counts as missing.
		/// </summary>
		public List<string> GetPeaAssignmentOrderTypes(string documentTypeId)
		{
			if (string.IsNullOrEmpty(documentTypeId))	
			{
				return new List<string>();
			}

			var mapping = PeaAssignmentMappingManager.GetMapping(documentTypeId);
			if (mapping == null || mapping.Count == 0)
			{
				return new List<string>();
			}

			return PeaAssignmentMappingManager.GetOrderTypes(mapping);
		}

		/// <summary>
		/// The mapped subject id arrives as a string. A negative input, or a value that does not
		/// parse as an int, gives -1.
		/// </summary>
		public int GetPeaAssignmentKniggeId(int peaDocTypId)
		{
			if (peaDocTypId < 0)
			{
				return -1;
			}

			string sSubjectId = PeaSubjectMappingManager.GetMappedSubjectId(peaDocTypId);
			if (!int.TryParse(sSubjectId, out var iSubjectId))
			{
				return -1;
			}

			return iSubjectId;
		}

		/// <summary>
		/// Accepts every extendee and context.
		/// </summary>
		public bool CanExtend(object extendee, IExtenderContext extenderContext)
		{
			return true;
		}

		/// <summary>
		/// Returns whether a parsed object is available. For example, DocumentAnalysisIsSuccessful
		/// followed by DeserializeAnalyzerData with the same string parses only once, because the
		/// second call finds the string equal to the cached one.
		/// </summary>
		private bool DeserializeAndCacheAnalyserData(string serializedAnalyzerData)
		{
			if (string.IsNullOrEmpty(serializedAnalyzerData))
			{
				return false;
			}

			if (string.Compare(serializedAnalyzerData, this.lastUsedSerializedAnalyzerData, StringComparison.InvariantCulture) != 0)
			{
				using (var deserializeScope = new TraceScope(WorkflowModule.DeserializeXmlAnalyserData,
					"SerializedAnalyzerData aus dem xml deserialisieren"))
				{
					this.analyzerData = AnalyserDataManager.DeserializeAnalyserData(serializedAnalyzerData, false);
					deserializeScope.Done();
				}
				// The cache key is updated even when parsing returned null, so that null result is
				// cached too.
				this.lastUsedSerializedAnalyzerData = serializedAnalyzerData;
			}

			if (analyzerData == null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Known keys go to dedicated setters that rename the key. Any other key is stored
		/// unchanged through SetValue.
		/// </summary>
		private void MapAnalyzerDataItem(AnalyserDataItem analyserDataItem, IDictionary<string, AutomationDataItem> result)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				Guard.ArgumentNotNull(result, nameof(result));
				Guard.ArgumentNotNull(analyserDataItem, nameof(analyserDataItem));
				switch (analyserDataItem.Key)
				{
					case "IndexMask.Client":
						SetClient(analyserDataItem, result);
						break;
					case "IndexMask.TopicRules":
						SetTopicRules(analyserDataItem, result);
						break;
					case "IndexMask.DocumentDate":
						SetDocumentDate(analyserDataItem, result);
						break;
					case "IndexMask.YearOfAssessment":
						SetYearOfAssessment(analyserDataItem, result);
						break;
					case "IndexMask.DocumentNumber":
						SetDocumentNumber(analyserDataItem, result);
						break;
					default:
						SetValue(analyserDataItem, result);
						return;
				}
			}
		}

		/// <summary>
		/// AlternativeValues lists every distinct non-blank alternative. Value comes from the first
		/// alternative that is preassigned and parses to a positive int. For example, preassigned
		/// "0", "abc", "17" gives "17". If no alternative qualifies, message PEA00101 is attached.
		/// </summary>
		private void SetClient(AnalyserDataItem item, IDictionary<string, AutomationDataItem> result)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				if (result.ContainsKey("Indexing.Client"))
				{
					return;
				}
				AutomationDataItem clientAutomationDataItem = new AutomationDataItem { AlternativeValues = this.GetClientAlternatives(item) };
				foreach (AnalyserDataItemAlternative analyserDataItemAlternative in item.Alternative)
				{
					int clientNumber;
					if (analyserDataItemAlternative.Preassign && int.TryParse(analyserDataItemAlternative.Value, out clientNumber) && 0 < clientNumber)
					{
						clientAutomationDataItem.Preassign = true;
						// Re-formatting the parsed number normalizes the text, for example "007"
						// becomes "7".
						clientAutomationDataItem.Value = clientNumber.ToString();
						// PEA00102 is added only for the alternative that was actually chosen.
						if (analyserDataItemAlternative.PreassignBecauseOfDocumentType)
						{
							clientAutomationDataItem.Messages.Add(MessageManager.GetMessageObject("PeldeRel.Pea.Client.Base.Messages.PEA00102"));
						}
						break;
					}
				}
				if (string.IsNullOrEmpty(clientAutomationDataItem.Value))
				{
					clientAutomationDataItem.Messages.Add(MessageManager.GetMessageObject("PeldeRel.Pea.Client.Base.Messages.PEA00101"));
				}
				result.Add("Indexing.Client", clientAutomationDataItem);
			}
		}

		/// <summary>
		/// Keeps the first occurrence of each value in order and drops blank values. An item with a
		/// null or different key gives an empty list.
		/// </summary>
		private IList<string> GetClientAlternatives(AnalyserDataItem item)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				List<string> clientAlternatives = new List<string>();
				if (item == null || item.Key != "IndexMask.Client")
				{
					return clientAlternatives;
				}
				foreach (AnalyserDataItemAlternative alternative in item.Alternative)
				{
					if (!string.IsNullOrWhiteSpace(alternative.Value) && !clientAlternatives.Exists((string c) => c == alternative.Value))
					{
						clientAlternatives.Add(alternative.Value);
					}
				}
				return clientAlternatives;
			}
		}

		/// <summary>
		/// Stores the first alternative's value, unless it is null or empty. All alternative
		/// values, including the first and any empty ones, are listed only when there are two or
		/// more. For example, "A","B" gives Value "A" and alternatives [A, B], while just "A" gives
		/// no alternatives.
		/// </summary>
		private void SetValue(AnalyserDataItem analyserDataItem, IDictionary<string, AutomationDataItem> result)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				string key = analyserDataItem.Key;
				if (!result.ContainsKey(key))
				{
					var analyserDataItemAlternatives = analyserDataItem.Alternative;
					if (analyserDataItemAlternatives.Any() && !string.IsNullOrEmpty(analyserDataItemAlternatives[0].Value))
					{
						AutomationDataItem item = new AutomationDataItem
						{
							Value = analyserDataItemAlternatives[0].Value
						};
						if (analyserDataItemAlternatives.Count > 1)
						{
							item.AlternativeValues = analyserDataItemAlternatives.Select(x => x.Value).ToList();
						}
						result.Add(key, item);
						return;
					}
				}
				else
				{
					// A repeated key is traced, and the first entry is kept.
					Tracer.Error(Namespace.TraceCategory, $"Der Key: '{key}' existiert bereits im Wörterbuch. Die Analysedaten werden nicht erneut ermittelt.");
				}
				
			}
		}

		/// <summary>
		/// Accepts only values that parse as a positive short. "2021" is stored, but "0", "-5" and
		/// "70000" (too large for short) add nothing.
		/// </summary>
		private void SetYearOfAssessment(AnalyserDataItem analyserDataItem, IDictionary<string, AutomationDataItem> result)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				short year;
				if (!result.ContainsKey("Indexing.YearOfAssessment") && short.TryParse(analyserDataItem.Alternative[0].Value, out year) && 0 < year)
				{
					result.Add("Indexing.YearOfAssessment", new AutomationDataItem
					{
						Value = year.ToString(DateTimeHelper.CultureInfoDe)
					});
				}
			}
		}

		/// <summary>
		/// int.TryParse with default styles allows surrounding blanks and a sign, so " +42 " is
		/// stored as "42". Zero, negative or non-numeric values are dropped.
		/// </summary>
		private void SetDocumentNumber(AnalyserDataItem analyserDataItem, IDictionary<string, AutomationDataItem> result)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				int documentNumber;
				if (!result.ContainsKey("Indexing.DocumentNumber") && int.TryParse(analyserDataItem.Alternative[0].Value, out documentNumber) && 0 < documentNumber)
				{
					result.Add("Indexing.DocumentNumber", new AutomationDataItem
					{
						Value = documentNumber.ToString(CultureInfo.InvariantCulture)
					});
				}
			}
		}

		/// <summary>
		/// A date that parses to DateTime.MinValue is rejected. Accepted dates are stored under
		/// "Indexing.VoucherDate", not a DocumentDate key.
		/// </summary>
		private void SetDocumentDate(AnalyserDataItem analyserDataItem, IDictionary<string, AutomationDataItem> result)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				DateTime dateTime;
				if (!result.ContainsKey("Indexing.VoucherDate") && DateTimeHelper.TryParse(analyserDataItem.Alternative[0].Value, out dateTime) &&
				    DateTime.MinValue < dateTime)
				{
					result.Add("Indexing.VoucherDate", new AutomationDataItem
					{
						Value = dateTime.ToString(DateTimeHelper.CultureInfoDe)
					});
				}
			}
		}

		/// <summary>
		/// The document type comes from the first parameter of the first alternative, not from the
		/// alternative's own Value.
		/// </summary>
		private void SetTopicRules(AnalyserDataItem analyserDataItem, IDictionary<string, AutomationDataItem> result)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				if (analyserDataItem.Alternative == null || analyserDataItem.Alternative.Count == 0 ||
				    analyserDataItem.Alternative[0].Parameters == null ||
				    analyserDataItem.Alternative[0].Parameters.Count == 0 || result.ContainsKey("Indexing.DocumentType"))
				{
					return;
				}

				result.Add("Indexing.DocumentType", new AutomationDataItem
				{
					Value = analyserDataItem.Alternative[0].Parameters[0].Value
				});
			}
		}

		/// <summary>
		/// The inverse of the renaming done in MapAnalyzerDataItem. Both switches must list the
		/// same key pairs, or geometries will not be found for a field that was set.
		/// </summary>
		private string GetAnalyzerDataItemKey(string keyToConvert)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				switch (keyToConvert)
				{
					case "Indexing.Client":
						return "IndexMask.Client";
					case "Indexing.VoucherDate":
						return "IndexMask.DocumentDate";
					case "Indexing.DocumentType":
						return "IndexMask.TopicRules";
					case "Indexing.YearOfAssessment":
						return "IndexMask.YearOfAssessment";
					case "Indexing.DocumentNumber":
						return "IndexMask.DocumentNumber";
					default:
						return string.Empty;
				}
			}
		}

		private IList<ViewerGeometry> GetGeometriesByKey(string serializedAnalyzerData, string key, string alternativeValue)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				IList<ViewerGeometry> byPath = new List<ViewerGeometry>();
				if (string.IsNullOrEmpty(serializedAnalyzerData))
				{
					return byPath;
				}

				// This is the same cache check as DeserializeAndCacheAnalyserData and updates the
				// same two fields.
				if (string.Compare(serializedAnalyzerData, this.lastUsedSerializedAnalyzerData, StringComparison.InvariantCulture) != 0)
				{
					using (var deserializeScope = new TraceScope(WorkflowModule.DeserializeXmlAnalyserData,
						"SerializedAnalyzerData aus dem xml deserialisieren"))
					{
						analyzerData = AnalyserDataManager.DeserializeAnalyserData(serializedAnalyzerData, false);
						deserializeScope.Done();
					}
					lastUsedSerializedAnalyzerData = serializedAnalyzerData;
				}

				if (analyzerData == null)
				{
					return byPath;
				}
				if (analyzerData.Item == null)
				{
					return byPath;
				}

				List<AnalyserDataItem> analyserDataItems = new List<AnalyserDataItem>();
				using (var itemSetdataMapping = new TraceScope(WorkflowModule.SetIndexData,
					"Indexdaten für alternative AnalyserDataItems Rückgabewert umwandeln/aufbereiten"))
				{
					// A blank key selects every item.
					if (string.IsNullOrWhiteSpace(key))
					{
						analyserDataItems = analyzerData.Item;
					}
					else
					{
						// Only the first item with a matching key is used.
						AnalyserDataItem analyserDataItem = analyzerData.Item.FirstOrDefault(i => i.Key == key);
						if (analyserDataItem != null)
						{
							analyserDataItems.Add(analyserDataItem);
						}
					}

					foreach (var analyserDataItem in analyserDataItems.Where(i => i != null && i.Alternative != null && i.Alternative.Count > 0))
					{
						foreach (var alternative in analyserDataItem.Alternative)
						{
							// A null alternativeValue takes the first alternative. Otherwise it
							// takes the first alternative whose value matches exactly.
							if (alternativeValue != null && alternative.Value != alternativeValue) continue;

							foreach (var geometry in alternative.Geometries)
							{
								ViewerGeometry viewerGeometry = GetViewerGeometry(geometry);
								byPath.Add(viewerGeometry);
							}

							// Stops after one alternative, so only that alternative's geometries
							// are returned. For example, with alternatives "A" and "B" and value
							// "B", only B's areas are returned.
							break;
						}
					}
					itemSetdataMapping.Done();
				}

				return byPath;
			}
		}

		/// <summary>
		/// A null geometry gives an empty ViewerGeometry instead of being skipped, so the list
		/// count still equals the number of source geometries.
		/// </summary>
		private ViewerGeometry GetViewerGeometry(Geometry geometry)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
			{
				if (geometry == null)
				{
					return new ViewerGeometry();
				}

				// A confidence name that does not parse, including null, falls back to Red.
				if (!Enum.TryParse(geometry.Confidence, out ViewerConfidence confidence))
				{
					confidence = ViewerConfidence.Red;
				}
				ViewerGeometry viewerGeometry = new ViewerGeometry
				{
					Key = geometry.Key,
					Value = geometry.Value,
					Confidence = confidence,
					Page = geometry.Page
				};
				// Location and Size are copied only when present in the source.
				if (geometry.Location != null)
				{
					viewerGeometry.Location = new ViewerLocation(geometry.Location.X, geometry.Location.Y);
				}
				if (geometry.Size != null)
				{
					viewerGeometry.Size = new ViewerSize(geometry.Size.Width, geometry.Size.Height);
				}
				return viewerGeometry;
			}
		}
	}
}
