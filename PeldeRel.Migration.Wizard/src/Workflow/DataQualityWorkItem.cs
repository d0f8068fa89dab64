/*
 * Feeds the data-quality view the requirements report. The state is seeded at build-up and
 * overwritten each time a new report is delivered after subscribing.
 */
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Workflow
{
    public class DataQualityWorkItem : SmartPartWorkItemBase
    {
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsDataQualityView";

        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            // The base handling runs first, and only then is the view's state entry replaced.
            base.OnRequirementsReportChanged(requirementsReport);
            State["PeldeRel.Migration.Wizard.Presentation.StateKeys.DataQualityView.RequirementsReport"] = requirementsReport;
        }

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            // The current report is set directly, so the view is filled before the first change
            // notification.
            State["PeldeRel.Migration.Wizard.Presentation.StateKeys.DataQualityView.RequirementsReport"] = RequirementsReportWorkItem.Report;
            SubscribeToReportChanges(RequirementsReportWorkItem);
        }
    }
}
