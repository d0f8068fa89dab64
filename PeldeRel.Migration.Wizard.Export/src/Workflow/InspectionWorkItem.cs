/*
 * Feeds the inspection view with the inspection texts and the inspections of the current
 * requirements report. Build-up calls the public UpdateInspectionStates, which loads the texts and
 * the current report. Later report changes run the base handler and then update only the
 * inspections entry.
 */
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Work item that contains the presentation logic for inspections.
    /// </summary>
    public class InspectionWorkItem : SmartPartWorkItemBase
    {
        #region Fields

        private ITextsManager _textsManager;
        #endregion

        #region Properties

        private ITextsManager TextsManager => _textsManager ?? (_textsManager = Services.Get<ITextsManager>(true));
        #endregion

        #region Public Methods
        /// <summary>
        /// Can be called again at any time to reload both the texts and the inspections from
        /// RequirementsReportWorkItem.Report.
        /// </summary>
        public void UpdateInspectionStates()
        {
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.InspectionView.InspectionsContent"] = TextsManager.GetInspectionsContent();
            UpdateInspectionStates(RequirementsReportWorkItem.Report);
        }
        #endregion

        /// <summary>
        /// Gets the smart part key.
        /// </summary>
        /// <value>
        /// The smart part key.
        /// </value>
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView";

        /// <inheritdoc />
        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            base.OnRequirementsReportChanged(requirementsReport);
            UpdateInspectionStates(requirementsReport);
        }

        private void UpdateInspectionStates(RequirementsReport requirementsReport)
        {
            // A null report stores null instead of throwing, so the view has to cope with a
            // missing inspection list.
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.InspectionView.InspectionStates"] = requirementsReport?.Inspections;
        }

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            UpdateInspectionStates();
        }
    }
}
