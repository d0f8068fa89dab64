/*
 * Prepares every reported issue so that the framework can repair its LEHRGANG_SCHLUESSEL value.
 * The constructor creates one DeletedSeminarDataProvider, and every issue shares it.
 * AddValidationInformationToDocumentResults gives each issue that provider's ProvideProposedData
 * callback. It also sets which column supplies the value and which extra columns the manual
 * cleansing drop-down shows. The framework later calls back into the provider when a value is
 * chosen.
 */
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.Business
{
    using System.Collections.Generic;

    using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

    /// <summary>
    /// The deleted Seminar bussiness logic
    /// </summary>
    internal class DeletedSeminarCleanser
    {
        /// <summary>
        /// The system manager
        /// </summary>
        private IDQToolSystemManager _systemManager;

        /// <summary>
        /// The business data provider layer. Access DMS and Backend 
        /// </summary>
        private DeletedSeminarDataProvider _provider;

        /// <summary>
        /// Gets the work item.
        /// </summary>
        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// Gets provider the system manager.
        /// </summary>
        private IDQToolSystemManager SystemManager => this.
            _systemManager ?? (_systemManager = this.WorkItem.Services.Get<IDQToolSystemManager>());
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DeletedSeminarCleanser"/> class.
        /// </summary>
        /// <param name="workItem">
        /// The work item.
        /// </param>
        public DeletedSeminarCleanser(WorkItem workItem)
        {
            // WorkItem is assigned first because the provider below receives it and the lazy
            // SystemManager getter reads it.
            this.WorkItem = workItem;
            // Every issue shares this single provider, so its lazily created database access is
            // built at most once per cleanser.
            this._provider = new DeletedSeminarDataProvider(this.WorkItem);
        }

        /// <summary>
        /// Adds the validation information to document results.
        /// </summary>
        /// <param name="issues">
        /// The document results.
        /// </param>
        /// <returns>
        /// DQToolDocumentResults
        /// </returns>
        public IList<DQToolDocumentResult> AddValidationInformationToDocumentResults(IList<DQToolDocumentResult> issues)
        {
            // The recording scope spans the whole loop, so one trace entry covers the batch and
            // closes when the using block ends.
            using (DmsRecorder.RecordScope(
                Reasons.PlugIn | Reasons.Trace,
                OpCodes.DeletedSeminarCleanserModule.CleanDeletedSeminarIssues))
            {
                foreach (var issue in issues)
                {
                    // Assigns the method as a delegate without calling it; the framework invokes
                    // it later with the user's chosen values, bound to this provider instance.
                    issue.Validation.ProposedDataProvider = this._provider.ProvideProposedData;
                    // The code expects IncorrectData to already hold a LEHRGANG_SCHLUESSEL entry;
                    // it is indexed without a check. The column names here must match those built
                    // in DeletedSeminarDataProvider.ProvideDmsData.
                    issue.Validation.IncorrectData["LEHRGANG_SCHLUESSEL"].ValueColumn =
                        "LEHRGANG_SCHLUESSEL";
                    issue.Validation.IncorrectData["LEHRGANG_SCHLUESSEL"]
                        .VisibleColumnsInManualCleansingDropDown.Add("LEHRGANG_ID");
                    issue.Validation.IncorrectData["LEHRGANG_SCHLUESSEL"]
                        .VisibleColumnsInManualCleansingDropDown.Add("LEHRGANG_KURZNAME");
                    issue.Validation.IncorrectData["LEHRGANG_SCHLUESSEL"]
                        .VisibleColumnsInManualCleansingDropDown.Add("LEHRGANG_JAHR");
                }

                // Returns the same list instance that was passed in, with its items changed in
                // place.
                return issues;
            }
        }
    }
}
