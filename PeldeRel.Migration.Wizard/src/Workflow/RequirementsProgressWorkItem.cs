/*
 * Feeds the shared progress view while the requirements checks run. OnBuiltUp builds a table from
 * each check state to a text resource key and then subscribes to requirements report changes. Each
 * change builds a new progress bar configuration and stores it in State under the progress-view
 * configuration key. That configuration holds a fixed top hint, the text for the report's current
 * state and the report's progress out of 100. The resource manager is resolved from Services on
 * first use and then reused.
 */
using System.Collections.Generic;

using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Workflow
{
    /// <summary>
    ///     Implements the progress work item for the state 'Requirements'.
    /// </summary>
    public class RequirementsProgressWorkItem : SmartPartWorkItemBase
    {
        /// <summary>
        /// Backing field for ResourceDataManager; it stays null until the first lookup.
        /// </summary>
        private IResourceDataManager _resourceDataManager;

        #region Properties

        /// <summary>
        /// Starts as an empty table so a step-text lookup before OnBuiltUp yields an empty hint
        /// instead of failing on null; OnBuiltUp replaces it with the full table.
        /// </summary>
        private IDictionary<RequirementsState, string> _requirementStepTexts = new Dictionary<RequirementsState, string>();

        /// <summary>
        /// Resolved on first access and cached in the field, so every later lookup uses the same
        /// manager instance.
        /// </summary>
        private IResourceDataManager ResourceDataManager => _resourceDataManager ?? (_resourceDataManager = Services.Get<IResourceDataManager>(true));

        /// <summary>
        ///     Gets the smartpart-key for this WorkItem.
        /// </summary>
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView";
        #endregion

        #region Methods

        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            // The base handler runs first; only then is the configuration object replaced with one
            // built from the new report.
            base.OnRequirementsReportChanged(requirementsReport);

            // A fresh configuration object is stored on every change rather than the existing one
            // being updated.
            State["PeldeRel.Migration.Wizard.Presentation.Base.StateKeys.ProgressView.Configuration"] = CreateRequirementsProgressConfiguration();
        }

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            // The step texts must be filled before subscribing, so the first report change already
            // finds a text for its state.
            _requirementStepTexts = CreateRequirementStepTexts();

            SubscribeToReportChanges<RequirementsReport>(RequirementsReportWorkItem);
        }

        /// <summary>
        /// CurrentValue is the report's progress taken as a percentage against a fixed maximum of
        /// 100; a report at Progress 40 fills the bar to 40 of 100.
        /// </summary>
        private ProgressBarConfiguration CreateRequirementsProgressConfiguration()
        {
            return new ProgressBarConfiguration
                   {
                       TopHint = ResourceDataManager.Get<string>("RequirementsProgressViewTopHintText", "PeldeRel.Migration.Wizard.Resources"),
                       BottomHint = GetCurrentRequirementsStepText(),
                       CurrentValue = RequirementsReportWorkItem.Report.Progress,
                       MaxValue = 100
                   };
        }

        /// <summary>
        /// States with no entry in the table give an empty bottom hint. Ready and TransferArp are
        /// two such states.
        /// </summary>
        private string GetCurrentRequirementsStepText()
        {
            if (_requirementStepTexts.TryGetValue(RequirementsReportWorkItem.Report.State, out string resourceName))
            {
                return ResourceDataManager.Get<string>(resourceName, "PeldeRel.Migration.Wizard.Resources");
            }

            return string.Empty;
        }

        /// <summary>
        /// Resource keys are looked up exactly as written. CheckForNewDataPath and
        /// CheckDataPathIsEmpty share one key, so both steps show the same text.
        /// </summary>
        private static IDictionary<RequirementsState, string> CreateRequirementStepTexts()
        {
            return new Dictionary<RequirementsState, string>
                   {
                       { RequirementsState.CheckForNewDataPath, "RequirementsProgressViewRequirementCheckDataPath" },
                       { RequirementsState.CheckDataQuality, "RequirementsProgressViewRequirementCheckDataQuality" },
                       { RequirementsState.CheckDataPathIsEmpty, "RequirementsProgressViewRequirementCheckDataPath" },
                       { RequirementsState.CheckDokorgIsStarted, "RequirementsProgressViewRequirementDokorgIsStarted" },
                       { RequirementsState.CheckDmsClassicVersion, "RequirementsProgressViewRequirementDmsClassicVersion" },
                       { RequirementsState.CheckAclRights, "RequirementsProgressViewRequirementAclRights" },
                       { RequirementsState.CheckAreasDmsClassic, "RequirementsProgressViewRequirementAreasDmsClassic" },
                       { RequirementsState.CheckUserHasAdminRights, "RequirementsProgressViewRequirementUserHasAdminRights" },
                       { RequirementsState.CheckDefectMedias, "RequirementsProgressViewRequirementDefectMedias" },
                       { RequirementsState.CheckDiskSpace, "RequirementsProgressViewRequirementDiskSpace" },
                       { RequirementsState.GetGroups, "RequirementsProgressViewRequirementGroups" },
                       { RequirementsState.GetAclRules, "RequirementsProgressViewRequirementAclRules" },
                       { RequirementsState.CheckDocumentAcls, "RequirementsProgressViewRequirementDocumentAcls" },
                       { RequirementsState.CheckSystemWideImportPath, "RequirementsProgressViewRequirementSystemWideImportPath" },
                       { RequirementsState.CheckIsBrvHauptadmin, "RequirementsProgressViewRequirementIsBrvHauptadmin" },
                       { RequirementsState.CheckUserSynchronized, "RequirementsProgressViewRequirementUserSynchronized" },
                       { RequirementsState.CheckMailDokIdInArchive, "RequirementsProgressViewRequirementMailDokIdInArchive" },
                       { RequirementsState.CheckEmaVersion, "RequirementsProgressViewRequirmentEmaVersion" },
                       { RequirementsState.CheckMailRetrieveService, "RequirementsProgressViewRequirmentsMailRetrieveService" },
                       { RequirementsState.CheckDocumentsWithAkten, "RequirementsProgressViewRequirementCheckDocumentsWithAkte" }
                   };
        }

        #endregion
    }
}
