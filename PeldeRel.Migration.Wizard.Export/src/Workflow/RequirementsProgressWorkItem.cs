/*
 * Feeds the shared progress view while the requirements check runs. After build-up it fills a
 * table from check states to resource keys and then subscribes to requirements report changes.
 * Each change builds a new progress bar configuration from the current report and stores it in the
 * work item state under the progress view's configuration key. The configuration has a fixed top
 * hint, a bottom hint naming the current check step, and the report's progress measured against
 * 100.
 */
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Workitem controlling the progress view that shows the progress of the requirements check.
    /// </summary>
    public class RequirementsProgressWorkItem
        : SmartPartWorkItemBase
    {
        #region fields

        /// <summary>
        /// Contains the texts for the steps for the requirements on the progress view.
        /// </summary>
        private IDictionary<RequirementsState, string> _requirementStepTexts =
            new Dictionary<RequirementsState, string>();
        /// <summary>
        /// Read this field only through the ResourceDataManager property, which fills it on first
        /// use.
        /// </summary>
        private IResourceDataManager _resourceDataManager;

        #endregion

        #region private/internal properties

        /// <summary>
        /// On first access the manager is fetched from Services and cached in the field, so later
        /// reads reuse the same instance.
        /// </summary>
        private IResourceDataManager ResourceDataManager =>
            _resourceDataManager
                ?? (_resourceDataManager = Services.Get<IResourceDataManager>(true));

        #endregion

        #region SmartPartWorkItemBase members

        /// <see cref="SmartPartWorkItemBase.SmartPartKey"/>
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView";

        /// <summary>
        /// Handles update events that are raised by a subject.
        /// </summary>
        /// <param name="requirementsReport">The updated requirements report.</param>
        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            base.OnRequirementsReportChanged(requirementsReport);

            // A new configuration object replaces the previous entry on every change, so nothing
            // from an older report survives in State.
            State["PeldeRel.Migration.Wizard.Presentation.Base.StateKeys.ProgressView.Configuration"] =
                CreateRequirementsProgressConfiguration();
        }

        /// <summary>
        /// The OnBuiltUp method is called after buildup is completed by the builder.
        /// It allows you to initialize the object. Here: subscribe to updates of the requirements report.
        /// </summary>
        /// <param name="id">Name or location of the work item.</param>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            // The table must be filled before the subscription below. Until then the field holds
            // an empty table, and every step lookup would produce an empty bottom hint.
            _requirementStepTexts = CreateRequirementStepTexts();

            // Subscribes to the report work item's changes only after the step texts exist, so no
            // report change is handled before the table is ready.
            SubscribeToReportChanges(RequirementsReportWorkItem);
        }

        #endregion

        #region private functions

        /// <summary>
        /// Reads the report at call time through RequirementsReportWorkItem.Report. Progress is set
        /// against a fixed maximum of 100, so a Progress of 40 fills 40 of 100 units.
        /// </summary>
        private ProgressBarConfiguration
            CreateRequirementsProgressConfiguration()
        {
            return new ProgressBarConfiguration
            {
                TopHint = ResourceDataManager.Get<string>(
                    "RequirementsProgressViewTopHintText",
                    "PeldeRel.Migration.Wizard.Export.Resources"),
                BottomHint = GetCurrentRequirementsStepText(),
                CurrentValue = RequirementsReportWorkItem.Report.Progress,
                MaxValue = 100
            };
        }

        /// <summary>
        /// Looks up the report's current state in the step table and loads the localized text for
        /// the key found. A state without an entry, such as Finished, gives an empty string instead
        /// of an error.
        /// </summary>
        private string GetCurrentRequirementsStepText()
        {
            string resourceKey;
            return _requirementStepTexts.TryGetValue(
                RequirementsReportWorkItem.Report.State, out resourceKey)
                ? ResourceDataManager.Get<string>(resourceKey, "PeldeRel.Migration.Wizard.Export.Resources")
                : string.Empty;
        }

        /// <summary>
        /// Several states can share one key: CheckForNewDataPath and CheckDataPathIsEmpty both show
        /// the data path text. A state missing from this table shows an empty bottom hint. The
        /// collection initializer throws if the same state is listed twice.
        /// </summary>
        private static IDictionary<RequirementsState, string> CreateRequirementStepTexts()
        {
            return new Dictionary<RequirementsState, string>
            {
                {RequirementsState.CheckForNewDataPath, "RequirementsProgressViewRequirementCheckDataPath"},
                {RequirementsState.CheckDataQuality, "RequirementsProgressViewRequirementCheckDataQuality"},
                {RequirementsState.CheckDataPathIsEmpty, "RequirementsProgressViewRequirementCheckDataPath"},
                {RequirementsState.CheckDokorgIsStarted, "RequirementsProgressViewRequirementDokorgIsStarted"},
                {RequirementsState.CheckDmsClassicVersion, "RequirementsProgressViewRequirementDmsClassicVersion"},
                {RequirementsState.CheckAclRights, "RequirementsProgressViewRequirementAclRights"},
                {RequirementsState.CheckAreasDmsClassic, "RequirementsProgressViewRequirementAreasDmsClassic"},
                {RequirementsState.CheckUserHasAdminRights, "RequirementsProgressViewRequirementUserHasAdminRights"},
                {RequirementsState.CheckDefectMedias, "RequirementsProgressViewRequirementDefectMedias"},
                {RequirementsState.CheckDiskSpace, "RequirementsProgressViewRequirementDiskSpace"},
                {RequirementsState.GetGroups, "RequirementsProgressViewRequirementGroups"},
                {RequirementsState.GetAclRules, "RequirementsProgressViewRequirementAclRules"},
                {RequirementsState.CheckDocumentAcls, "RequirementsProgressViewRequirementDocumentAcls"},
                {RequirementsState.CheckSystemWideImportPath, "RequirementsProgressViewRequirementSystemWideImportPath"},
                {RequirementsState.CheckIsBrvHauptadmin, "RequirementsProgressViewRequirementIsBrvHauptadmin"},
                {RequirementsState.CheckUserSynchronized, "RequirementsProgressViewRequirementUserSynchronized" },
                {RequirementsState.CheckMailDokIdInArchive, "RequirementsProgressViewRequirementMailDokIdInArchive" },
                {RequirementsState.CheckEmaVersion, "RequirementsProgressViewRequirmentEmaVersion" },
                {RequirementsState.CheckMailRetrieveService, "RequirementsProgressViewRequirmentsMailRetrieveService" },
                {RequirementsState.CheckDocumentsWithAkten, "RequirementsProgressViewRequirementCheckDocumentsWithAkte" },
                {RequirementsState.CheckAreasDmsClassicCount, "RequirementsProgressViewRequirementCheckAreasDmsClassicCount" },
            };
        }

        #endregion
    }
}
