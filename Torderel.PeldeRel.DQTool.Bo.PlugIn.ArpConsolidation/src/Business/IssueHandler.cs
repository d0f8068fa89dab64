/*
 * Checks each document's area, folder or register against the known entries, and turns a single
 * unambiguous match into a proposal for automatic correction. Each Get*Issues method asks the
 * factory for a default result per document, finds the match with the private Get* lookup, and
 * then marks the result through the matching Get*DocumentResult method.
 * MergeAutomaticValidatedIssues folds the automatic results into one per XXSysId.
 * AddAutomaticValidatedIssues hands automatic results to the holder service, and CreateIssueGroups
 * asks that service to group what it holds under this plug-in's id. Both services are fetched from
 * the WorkItem the first time they are used.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.Interface.Business;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ArpConsolidation.Business
{
	/// <summary>
	/// Each instance is tied to one WorkItem, and that WorkItem's service collection supplies the
	/// holder service and the result factory.
	/// </summary>
	internal class IssueHandler
	{
		/// <summary>
		/// Caches for the two services; each stays null until its property is first read.
		/// </summary>
		private Torderel.PeldeRel.DQTool.PlugIn.Interface.IDQToolIssueDocumentHolderService _issueDocumentHolderService;
		private Torderel.PeldeRel.DQTool.Interface.Business.IDQToolDocumentResultFactory _documentResultFactory;

		private Torderel.Framework.WorkItemModel.WorkItem WorkItem { get; }

		private IDQToolIssueDocumentHolderService IssueDocumentHolderService
		{
			get
			{
				// If the WorkItem has no such service and Get returns null, the field stays null
				// and the lookup is repeated on the next access.
				if (_issueDocumentHolderService == null)
				{
					_issueDocumentHolderService = WorkItem.Services.Get<IDQToolIssueDocumentHolderService>();
				}
				return _issueDocumentHolderService;
			}
		}

		private IDQToolDocumentResultFactory DocumentResultFactory
		{
			get
			{
				if (_documentResultFactory == null)
				{
					_documentResultFactory = WorkItem.Services.Get<IDQToolDocumentResultFactory>();
				}
				return _documentResultFactory;
			}
		}

		internal IssueHandler(WorkItem workItem)
		{
			WorkItem = workItem;
		}

		/// <summary>
		/// Returns one result per document, in input order; a null argument gives an empty list
		/// instead of an exception, and an empty document list also gives an empty list.
		/// </summary>
		internal IList<DQToolDocumentResult> GetAreaIssues(IList<Document> documents, DocumentConfig config, IList<IArea> areas)
		{
			if (documents == null || config == null || areas == null)
			{
				return Enumerable.Empty<DQToolDocumentResult>().ToList();
			}

			using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.Save, OpCodes.IssueHandlerModule.GetAreaIssues, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				var result = new List<DQToolDocumentResult>();
				foreach (var document in documents)
				{
					// A new default result is made for every document, and GetAreaDocumentResult
					// then changes that object in place.
					var baseDocumentResult = DocumentResultFactory.GetDefaultDocumentResult(config, document, PlugInInfo.Id);
					var resultingArea = GetArea(document, areas);
					// If the factory returned null for a document, GetAreaDocumentResult returns
					// null and the list holds a null entry at that position.
					var documentResult = GetAreaDocumentResult(baseDocumentResult, resultingArea);
					result.Add(documentResult);
				}
				return result;
			}
		}

		/// <summary>
		/// Same flow as GetAreaIssues, but it matches against folders and proposes folder fields.
		/// </summary>
		internal IList<DQToolDocumentResult> GetFolderIssues(IList<Document> documents, DocumentConfig config, IList<IFolder> folders)
		{
			if (documents == null || config == null || folders == null)
			{
				return Enumerable.Empty<DQToolDocumentResult>().ToList();
			}

			using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.Save, OpCodes.IssueHandlerModule.GetFolderIssues, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				var result = new List<DQToolDocumentResult>();
				foreach (var document in documents)
				{
					var baseDocumentResult = DocumentResultFactory.GetDefaultDocumentResult(config, document, PlugInInfo.Id);
					var resultingFolder = GetFolder(document, folders);
					var documentResult = GetFolderDocumentResult(baseDocumentResult, resultingFolder);
					result.Add(documentResult);
				}
				return result;
			}
		}

		/// <summary>
		/// Same flow as GetAreaIssues, but it matches against registers and proposes register
		/// fields.
		/// </summary>
		internal IList<DQToolDocumentResult> GetRegisterIssues(IList<Document> documents, DocumentConfig config, IList<IRegister> registers)
		{
			if (documents == null || config == null || registers == null)
			{
				return Enumerable.Empty<DQToolDocumentResult>().ToList();
			}

			using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.Save, OpCodes.IssueHandlerModule.GetRegisterIssues, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				var result = new List<DQToolDocumentResult>();
				foreach (var document in documents)
				{
					var baseDocumentResult = DocumentResultFactory.GetDefaultDocumentResult(config, document, PlugInInfo.Id);
					var resultingRegister = GetRegister(document, registers);
					var documentResult = GetRegisterDocumentResult(baseDocumentResult, resultingRegister);
					result.Add(documentResult);
				}
				return result;
			}
		}

		/// <summary>
		/// Only results marked AutomaticValidation are stored with the holder service;
		/// CheckedValidation results are left out, and a null list does nothing.
		/// </summary>
		internal void AddAutomaticValidatedIssues(IList<DQToolDocumentResult> documentResults)
		{
			using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.Save, OpCodes.IssueHandlerModule.AddAutomaticValidatedIssues, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				if (documentResults == null)
				{
					return;
				}

				// ToList materialises the filtered sequence so that List.ForEach can hand each
				// result to the service under this plug-in's id.
				Enumerable.ToList(Enumerable.Where(documentResults,
						documentResult => documentResult.Validation.ValidationType == DQToolValidationType.AutomaticValidation)).ForEach(result =>
						{
							IssueDocumentHolderService.AddIssueDocument(PlugInInfo.Id, result);
						});
			}
		}

		/// <summary>
		/// Combines the automatic results per document. Suppose a document with XXSysId 7 has one
		/// area result proposing ARP_BEREICH_ID/BEZ and one folder result proposing
		/// ARP_ORDNER_ID/BEZ. The first object is kept, receives the folder proposals and issue
		/// key, and comes back as a single result with four proposed entries and two issue keys.
		/// Results that are not automatic are dropped, and a null list gives an empty list.
		/// </summary>
		internal IList<DQToolDocumentResult> MergeAutomaticValidatedIssues(IList<DQToolDocumentResult> documentResults)
		{
			if (documentResults == null)
			{
				return Enumerable.Empty<DQToolDocumentResult>().ToList();
			}

			using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.IRecorderScope scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.Save, OpCodes.IssueHandlerModule.MergeAutomaticValidatedIssues, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				var documentResultIssues = new Dictionary<int, DQToolDocumentResult>();
				foreach (var documentResult in Enumerable.Where(documentResults,
						result => result.Validation.ValidationType == DQToolValidationType.AutomaticValidation))
				{
					// The first result seen for an XXSysId becomes the merge target and is changed
					// in place. For a key that both results propose, the first value stays.
					if (!documentResultIssues.ContainsKey(documentResult.XXSysId))
					{
						documentResultIssues.Add(documentResult.XXSysId, documentResult);
					}

					// Merging the target with itself when it was just added is harmless, because
					// all of its keys are already present and nothing gets added.
					var documentResultIssue = documentResultIssues[documentResult.XXSysId];
					foreach (var proposedData in documentResult.Validation.ProposedData)
					{
						if (!documentResultIssue.Validation.ProposedData.ContainsKey(proposedData.Key))
						{
							documentResultIssue.Validation.ProposedData.Add(proposedData.Key, proposedData.Value);
						}
					}

					foreach (var issueKey in documentResult.IssueKeys)
					{
						if (!documentResultIssue.IssueKeys.Contains(issueKey))
						{
							documentResultIssue.IssueKeys.Add(issueKey);
						}
					}
				}
				// After merging, every IncorrectData entry that has no proposal is removed. For
				// example, if IncorrectData has ARP_BEREICH_ID and ARP_ORDNER_ID but only area
				// fields were proposed, ARP_ORDNER_ID is removed.
				foreach (var documentResultIssue in documentResultIssues.Values)
				{
					// ToArray takes a snapshot of the keys first. Except is lazy and reads the
					// live Keys collection, so removing entries while enumerating it would throw
					// InvalidOperationException.
					foreach (var proposedData in Enumerable.ToArray(Enumerable.Except(documentResultIssue.Validation.IncorrectData.Keys, documentResultIssue.Validation.ProposedData.Keys)))
					{
						if (documentResultIssue.Validation.IncorrectData.ContainsKey(proposedData))
						{
							documentResultIssue.Validation.IncorrectData.Remove(proposedData);
						}
					}
				}
				// The recorded return value is the number of distinct documents, not the number of
				// input results.
				scope.SetScopeReturnValue(documentResultIssues.Count);
				return Enumerable.ToList(documentResultIssues.Values);
			}
		}

		/// <summary>
		/// Grouping is done entirely by the holder service, keyed only by this plug-in's id.
		/// </summary>
		internal void CreateIssueGroups()
		{
			using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.Save, OpCodes.IssueHandlerModule.CreateIssueGroups, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				IssueDocumentHolderService.CreateIssueGroups(PlugInInfo.Id);
			}
		}

		/// <summary>
		/// No match leaves the result as CheckedValidation with no proposal. A match makes it
		/// AutomaticValidation, proposes the id as text (for example 42 becomes "42") together with
		/// the name, and tags the result with the area issue key.
		/// </summary>
		private DQToolDocumentResult GetAreaDocumentResult(DQToolDocumentResult documentResult, (int Id, string BezeichnungGanz)? area)
		{
			if (documentResult == null)
			{
				return null;
			}

			using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.IRecorderScope scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.Save, OpCodes.IssueHandlerModule.GetAreaDocumentResult, $"XXSysID: {documentResult.XXSysId} {area}", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				if (!area.HasValue)
				{
					documentResult.Validation.ValidationType = DQToolValidationType.CheckedValidation;
				}
				else
				{
					documentResult.Validation.ValidationType = DQToolValidationType.AutomaticValidation;
					documentResult.Validation.ProposedData.Add("ARP_BEREICH_ID", $"{area.Value.Id}");
					documentResult.Validation.ProposedData.Add("ARP_BEREICH_BEZ", area.Value.BezeichnungGanz);
					documentResult.IssueKeys.Add("ArpAreaConsolidation");
				}
				// The recorded return value names the document and the validation type it ended
				// with.
				scope.SetScopeReturnValue($"xxsysid {documentResult.XXSysId}: {documentResult.Validation.ValidationType}");
				return documentResult;
			}
		}

		/// <summary>
		/// Returns the single matching area, or null when there is no match or more than one.
		/// </summary>
		private (int Id, string BezeichnungGanz)? GetArea(Document document, IList<IArea> areas)
		{
			if (document == null || areas == null)
			{
				return null;
			}

			using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.Save, OpCodes.IssueHandlerModule.GetArea, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				// When exactly one area is known, it is proposed whatever values the document
				// holds, without comparing ids or names.
				if (areas.Count == 1)
				{
					return (areas[0].Identifier, areas[0].Name);
				}

				// An area matches on an equal id or an exactly equal name (ordinal, so
				// case-sensitive). With areas {1,"A"} and {2,"B"}, a document with BereichId 1 and
				// BereichBez "B" matches both, so the count is 2 and the result is null. A
				// document with BereichId 3 and BereichBez "A" matches only {1,"A"}.
				var resultingAreas = areas.Where(area => area.Identifier == document.BereichId
													|| string.CompareOrdinal(area.Name, document.BereichBez) == 0).ToList();
				if (resultingAreas.Count != 1)
				{
					return null;
				}

				return (resultingAreas[0].Identifier, resultingAreas[0].Name);
			}
		}


		/// <summary>
		/// Mirrors GetAreaDocumentResult, using the folder keys and the folder issue key.
		/// </summary>
		private DQToolDocumentResult GetFolderDocumentResult(DQToolDocumentResult documentResult, (int Id, string BezeichnungGanz)? folder)
		{
			if (documentResult == null)
			{
				return null;
			}

			using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.IRecorderScope scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.Save, OpCodes.IssueHandlerModule.GetFolderDocumentResult, $"XXSysID: {documentResult.XXSysId} {folder}", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				if (!folder.HasValue)
				{
					documentResult.Validation.ValidationType = DQToolValidationType.CheckedValidation;
				}
				else
				{
					documentResult.Validation.ValidationType = DQToolValidationType.AutomaticValidation;
					documentResult.Validation.ProposedData.Add("ARP_ORDNER_ID", $"{folder.Value.Id}");
					documentResult.Validation.ProposedData.Add("ARP_ORDNER_BEZ", folder.Value.BezeichnungGanz);
					documentResult.IssueKeys.Add("ArpFolderConsolidation");
				}
				scope.SetScopeReturnValue($"xxsysid {documentResult.XXSysId}: {documentResult.Validation.ValidationType}");
				return documentResult;
			}
		}

		/// <summary>
		/// Unlike GetArea there is no shortcut for a single entry, so even a one-folder list must
		/// match the document's id or name.
		/// </summary>
		private (int Id, string BezeichnungGanz)? GetFolder(Document document, IList<IFolder> folders)
		{
			if (document == null || folders == null)
			{
				return null;
			}

			using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.Save, OpCodes.IssueHandlerModule.GetFolder, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				// The same id-or-exact-name rule as for areas; two matching folders, for example
				// one by id and one by name, give null.
				var resultingFolders = folders.Where(folder => folder.Identifier == document.OrdnerId
															|| string.CompareOrdinal(folder.Name, document.OrdnerBez) == 0).ToList();
				if (resultingFolders.Count != 1)
				{
					return null;
				}

				return (resultingFolders[0].Identifier, resultingFolders[0].Name);
			}
		}

		/// <summary>
		/// Mirrors GetAreaDocumentResult, using the register keys and the register issue key.
		/// </summary>
		private DQToolDocumentResult GetRegisterDocumentResult(DQToolDocumentResult documentResult, (int Id, string BezeichnungGanz)? register)
		{
			if (documentResult == null)
			{
				return null;
			}

			using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.IRecorderScope scope = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.Save, OpCodes.IssueHandlerModule.GetRegisterDocumentResult, $"XXSysID: {documentResult.XXSysId} {register}", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				if (!register.HasValue)
				{
					documentResult.Validation.ValidationType = DQToolValidationType.CheckedValidation;
				}
				else
				{
					documentResult.Validation.ValidationType = DQToolValidationType.AutomaticValidation;
					documentResult.Validation.ProposedData.Add("ARP_REGISTER_ID", $"{register.Value.Id}");
					documentResult.Validation.ProposedData.Add("ARP_REGISTER_BEZ", register.Value.BezeichnungGanz);
					documentResult.IssueKeys.Add("ArpRegisterConsolidation");
				}
				scope.SetScopeReturnValue($"xxsysid {documentResult.XXSysId}: {documentResult.Validation.ValidationType}");
				return documentResult;
			}
		}

		/// <summary>
		/// Returns the single register that matches the document's RegisterId or, by exact ordinal
		/// comparison, its RegisterBez; no match or several matches give null.
		/// </summary>
		private (int Id, string BezeichnungGanz)? GetRegister(Document document, IList<IRegister> registers)
		{
			if (document == null || registers == null)
			{
				return null;
			}

			using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Reasons.Save, OpCodes.IssueHandlerModule.GetRegister, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				var resultingRegisters = registers.Where(register => register.Identifier == document.RegisterId
																|| string.CompareOrdinal(register.Name, document.RegisterBez) == 0).ToList();
				if (resultingRegisters.Count != 1)
				{
					return null;
				}

				return (resultingRegisters[0].Identifier, resultingRegisters[0].Name);
			}
		}
	}
}
