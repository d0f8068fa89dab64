/*
 * Prepares flagged document and receipt results for manual correction. For each result it hooks
 * the provider's ProvideProposedData as the callback that writes the chosen values back. It also
 * sets up the MANDANT_NR entry so its drop-down shows the client number and description while
 * storing MANDANT_ID. For I_ARCHIV results it additionally opens either the order column or the
 * case-file column for editing, depending on the system manager's installation checks. Receipts
 * only get the client choice.
 */
using System.Collections.Generic;
using System.Data.Linq;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.OpCodes;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.Business
{
    class DeletedMandantCleanser
    {
        #region properties
        private WorkItem WorkItem { get; set; }
        private IDQToolSystemManager _systemManager;
        /// <summary>
        /// Resolved from the work item's services on first access and then reused, so WorkItem must
        /// already be set, as the constructor does.
        /// </summary>
        private IDQToolSystemManager SystemManager
        {
            get
            {
                if (null == _systemManager)
                {
                    _systemManager = WorkItem.Services.Get<IDQToolSystemManager>();
                }

                return _systemManager;
            }
        }
        private DeletedMandantDataProvider _provider;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DeletedMandantCleanser(WorkItem workItem)
        {
            WorkItem = workItem;
            // One provider is created per cleanser, and its ProvideProposedData method is shared
            // by every result this cleanser handles.
            _provider = new DeletedMandantDataProvider(WorkItem);
        }

        /// <summary>
        /// Add dynamic Validation-Informations
        /// </summary>
        /// <param name="issues"></param>
        /// <returns>Dictionary</returns>
        public IList<DQToolDocumentResult> AddValidationInformationToDocumentResults(
            IList<DQToolDocumentResult> issues)
        {
            using (IRecorderScope scope =
                DmsRecorder.RecordScope(Reasons.DataMining, DeletedMandantCleanserModule.CleanDeletedMandantIssues))
            {
                // Both installation flags are computed once, before the loop, rather than once for
                // each issue.
                bool isEoInstalled = SystemManager.IsEoComfortInstalled();
                // The second flag requires the first check to be false, so at most one of the two
                // I_ARCHIV branches below runs for a given issue.
                bool isDocuWareInterested = !SystemManager.IsEoComfortInstalled() && SystemManager.IsPhantasyInstalled();
                foreach (DQToolDocumentResult issue in issues)
                {
                    // The validation keeps a delegate to the provider, which is invoked later with
                    // the user's chosen values to fill the result.
                    issue.Validation.ProposedDataProvider = _provider.ProvideProposedData;

                    //first: choose Mandant
                    issue.Validation.IncorrectData[@"MANDANT_NR"].ValueColumn = @"MANDANT_ID";
                    // Number and description are the visible columns, while the value column set
                    // just above makes the stored choice the client's MANDANT_ID.
                    issue.Validation.IncorrectData[@"MANDANT_NR"].VisibleColumnsInManualCleansingDropDown.Add(@"MANDANT_NR");
                    issue.Validation.IncorrectData[@"MANDANT_NR"].VisibleColumnsInManualCleansingDropDown.Add(@"MANDANT_BEZ");
                    //second: Scenario Mandant/Auftrag/Akte
                    if (isEoInstalled && issue.DDCName == @"I_ARCHIV")
                    {
                        // Opens the order column for editing. The provider then offers only the
                        // orders of the client already chosen.
                        issue.Validation.IncorrectData[@"AUFTRAG_AJ_NR"].IsModifialbeByUser = true;

                        issue.Validation.IncorrectData[@"AUFTRAG_AJ_NR"].VisibleColumnsInManualCleansingDropDown.Add(@"AUFTRAG_AJ_NR");
                        issue.Validation.IncorrectData[@"AUFTRAG_AJ_NR"].VisibleColumnsInManualCleansingDropDown.Add(@"AUFTRAG_BEZ");
                        // The order number is both the visible column and the stored value.
                        issue.Validation.IncorrectData[@"AUFTRAG_AJ_NR"].ValueColumn = @"AUFTRAG_AJ_NR";
                        
                    }
                    //third: Scenario Mandant/AkteTypA
                    if (isDocuWareInterested && issue.DDCName == @"I_ARCHIV")
                    {
                        // Opens the case-file column for editing instead of the order column. Only
                        // its number is shown and stored.
                        issue.Validation.IncorrectData[@"RA_AKTEN_NR"].IsModifialbeByUser = true;

                        issue.Validation.IncorrectData[@"RA_AKTEN_NR"].VisibleColumnsInManualCleansingDropDown.Add(@"RA_AKTEN_NR");
                        issue.Validation.IncorrectData[@"RA_AKTEN_NR"].ValueColumn = @"RA_AKTEN_NR";
                    }

                }

                // The same list instance comes back, with its items changed in place, so callers
                // that ignore the return value still see the changes.
                scope.SetScopeReturnValue(issues);
                return issues;
            }
        }
    }
}
