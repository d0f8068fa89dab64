/*
 * Flags documents whose BereichBez matches the description of their area only when letter case is
 * ignored, for the four BereichId values listed in HandleDocuments. Each flagged document gets a
 * default result from the result factory, a proposed upper-cased BereichBez and this plug-in's
 * issue key, and is then registered with the issue document holder service under the plug-in id.
 * HandleGroups asks that service to group the issues for the same id, so it belongs after
 * HandleDocuments. Both services are fetched from the work item on first use and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.DQTool.PlugIn.BereichToUpperCase.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.BereichToUpperCase.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.Interface.DataModel;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.Framework.MicroKernel.Interface;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.PlugIn.BereichToUpperCase.Business
{
   internal class IssueHandler
   {
      #region Properties
      private WorkItem WorkItem { get; }

      private IDQToolIssueDocumentHolderService _issueDocumentHolderService;
      private IDQToolIssueDocumentHolderService IssueDocumentHolderService
      {
         get
         {
            // Resolved only on first access, so the work item's services must be registered before
            // any handling runs.
            _issueDocumentHolderService ??= WorkItem.Services.Get<IDQToolIssueDocumentHolderService>();

            return _issueDocumentHolderService;
         }
      }

      private IDQToolDocumentResultFactory _documentResultFactory;

      private IDQToolDocumentResultFactory DocumentResultFactory
      {
         get
         {
            _documentResultFactory ??= WorkItem.Services.Get<IDQToolDocumentResultFactory>();

            return _documentResultFactory;
         }
      }
      #endregion

      #region API
      internal IssueHandler(WorkItem workItem)
      {
         WorkItem = workItem;
      }
      #endregion

      #region Handling
      internal void HandleDocuments(IList<Document> documents, DocumentConfig config, IList<IArea> bereiche)
      {
         using (Scope.Create())
         {
            foreach (var document in documents)
            {
               // Documents with any other BereichId are skipped without a result.
               if (document.BereichId is 1
                   or 2
                   or 33
                   or 51)
               {
                  if (IsBereichEqualOrdinal(document, bereiche))
                  {
                     // int.Parse throws if the PlugInId resource is not an integer.
                     var documentResult = this.DocumentResultFactory.GetDefaultDocumentResult(config, document, int.Parse(Resources.PlugInId));

                     // The proposal comes from the document's own text, not the area description:
                     // description "Abc" and BereichBez "abc" propose "ABC".
                     ModifyDocumentResult(documentResult, document.BereichBez.ToUpper());

                     IssueDocumentHolderService.AddIssueDocument(int.Parse(Resources.PlugInId), documentResult);
                  }
               }
            }
         }
      }

      internal void HandleGroups()
      {
         using (Scope.Create())
         {
            IssueDocumentHolderService.CreateIssueGroups(int.Parse(Resources.PlugInId));
         }
      }

      private void ModifyDocumentResult(DQToolDocumentResult document, string bereichBez)
      {
         using (Scope.Create())
         {
            document.Validation.ValidationType = DQToolValidationType.ProposeValueDifferently;
            document.Validation.ProposedData.Add("ARP_BEREICH_BEZ", bereichBez);

            document.IssueKeys.Add("DQTool.PlugIn.BereichToUpperCase");
         }
      }

      private bool IsBereichEqualOrdinal(Document doc, IList<IArea> bereiche)
      {
         using (Scope.Create())
         {
            // Exactly one area must carry the identifier; none or duplicates yield false.
            if (bereiche.Count(b => b.Identifier == doc.BereichId) == 1)
            {
               var bereich = bereiche.First(b => b.Identifier == doc.BereichId);

               // True only for a case-only difference: "Abc" vs "abc" passes, while "Abc" vs "Abc"
               // and "Abc" vs "Abd" fail.
               if (string.Compare(bereich.Description, doc.BereichBez, StringComparison.Ordinal) != 0 && string.Compare(bereich.Description, doc.BereichBez, StringComparison.OrdinalIgnoreCase) == 0)
               {
                  return true;
               }
            }

            return false;
         }
      }
      #endregion
   }
}
