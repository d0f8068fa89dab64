/*
 * Backs the area mapping requirements view and forwards the user's area mapping choice to the
 * communication work item. When the work item is built up, and again on every report change, it
 * puts the current requirements report into State under a view-specific key.
 */
using PeldeRel.Migration.Wizard.Base.Presentation;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;

namespace PeldeRel.Migration.Wizard.Workflow;

public class AreaMappingWorkItem : SmartPartWorkItemBase, IAreaMappingWorkItemHandler
{
    protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Presentation.RequirementsAreaMappingView";

    public override void OnBuiltUp(string id)
    {
        base.OnBuiltUp(id);
        // The current report is stored before subscribing, so the view has data even before any
        // change arrives.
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
        State["PeldeRel.Migration.Wizard.Presentation.StateKeys.AreaMappingView.RequirementsReport"] = requirementsReport;
    }

    public void UpdateAreaMappingChoice(AreaMappingChoice areaMappingChoice)
    {
        // The choice is passed through unchanged; this class keeps no copy of it.
        CommunicationWorkItem.UpdateAreaMappingChoice(areaMappingChoice);
    }
}
