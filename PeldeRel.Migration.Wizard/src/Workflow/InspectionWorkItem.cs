/*
 * Keeps the inspection view supplied with inspection texts and the list of inspections from the
 * requirements report. The public update reloads both, and it also runs at build-up. A report
 * change replaces only the inspection list.
 */
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;


namespace PeldeRel.Migration.Wizard.Workflow
{
    public class InspectionWorkItem : SmartPartWorkItemBase
    {
        private ITextsManager _textsManager;

        private ITextsManager TextsManager
        {
            get => _textsManager ?? (_textsManager = Services.Get<ITextsManager>(true));
        }

        /// <summary>
        /// The texts are fetched again on each call, and the current report from
        /// RequirementsReportWorkItem is used.
        /// </summary>
        public void UpdateInspectionStates()
        {
            State["PeldeRel.Migration.Wizard.Presentation.StateKeys.InspectionView.InspectionsContent"] = TextsManager.GetInspectionsContent();
            UpdateInspectionStates(RequirementsReportWorkItem.Report);
        }
        
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView";

        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            base.OnRequirementsReportChanged(requirementsReport);
            // Only the inspection list changes here; the texts set earlier stay as they were.
            UpdateInspectionStates(requirementsReport);
        }

        private void UpdateInspectionStates(RequirementsReport requirementsReport)
        {
            // A null report stores null instead of throwing, so the view must accept a missing
            // list.
            State["PeldeRel.Migration.Wizard.Presentation.StateKeys.InspectionView.InspectionStates"] = requirementsReport?.Inspections;
        }

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            // Build-up fills both entries through the public update, not only the inspection list.
            UpdateInspectionStates();
        }
    }
}
