/*
 * Feeds the data-quality requirements view with the current requirements report. Build-up seeds
 * the state entry from RequirementsReportWorkItem.Report and then subscribes to that work item's
 * changes. Each later change runs the base handler first and then overwrites the same state entry,
 * so the view always sees the newest report.
 */
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Work item that contains the presentation logic for data quality.
    /// </summary>
    public class DataQualityWorkItem : SmartPartWorkItemBase
    {
        /// <summary>
        /// Gets the smart part key.
        /// </summary>
        /// <value>
        /// The smart part key.
        /// </value>
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.RequirementsDataQualityView";

        /// <inheritdoc />
        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            base.OnRequirementsReportChanged(requirementsReport);
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.DataQualityView.RequirementsReport"] = requirementsReport;
        }

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            // Seeded before subscribing, so the view has a report even when no change has been
            // published yet.
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.DataQualityView.RequirementsReport"] = RequirementsReportWorkItem.Report;
            SubscribeToReportChanges<RequirementsReport>(RequirementsReportWorkItem);
        }
    }
}
