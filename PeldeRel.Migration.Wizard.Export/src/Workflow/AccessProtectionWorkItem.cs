// The export wizard's own copy of 028's AccessProtectionWorkItem.cs (the export wizard has no file of it; each wizard builds its own).
/*
 * Backs the access protection requirements view. When the work item is built up, and again on
 * every report change, it puts the current requirements report into State under the view's key;
 * the view's confirmations and links reach the shared action handler.
 */
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Workflow;

public class AccessProtectionWorkItem : SmartPartWorkItemBase
{
    protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.RequirementsAccessProtectionView";

    public override void OnBuiltUp(string id)
    {
        base.OnBuiltUp(id);
        UpdateRequirementsReport(RequirementsReportWorkItem.Report);
        SubscribeToReportChanges(RequirementsReportWorkItem);
    }

    protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
    {
        base.OnRequirementsReportChanged(requirementsReport);
        UpdateRequirementsReport(requirementsReport);
    }

    private void UpdateRequirementsReport(RequirementsReport requirementsReport)
    {
        State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.AccessProtectionView.RequirementsReport"] = requirementsReport;
    }
}
