/*
 * Supplies the hints view with static hint texts and the current requirements report. The texts
 * are loaded once at build-up, while the report entry is replaced whenever a new requirements
 * report arrives.
 */
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Workflow
{
    public class HintsWorkItem : SmartPartWorkItemBase
    {
        private ITextsManager _textsManager;

        private ITextsManager TextsManager
        {
            // The texts manager is resolved lazily on first access and then reused.
            get => _textsManager ?? (_textsManager = Services.Get<ITextsManager>(true));
        }

        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Presentation.Requirements.HintsView";

        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            base.OnRequirementsReportChanged(requirementsReport);
            State["PeldeRel.Migration.Wizard.Presentation.StateKeys.HintsView.RequirementsReport"] = requirementsReport;
        }

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            SubscribeToReportChanges(RequirementsReportWorkItem);
            // The hint content is read only here, so later report changes do not reload it.
            State["PeldeRel.Migration.Wizard.Presentation.StateKeys.HintsView.HintsContent"] = TextsManager.GetHintsContent();
            // The report is seeded directly so the view has data before any change notification.
            State["PeldeRel.Migration.Wizard.Presentation.StateKeys.HintsView.RequirementsReport"] = RequirementsReportWorkItem.Report;
        }
    }
}
