/*
 * Base of the wizards' action executers: Execute runs the action for the work item it was
 * started from; ProStPostfix and ProStValues carry the telemetry context of the action.
 */
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;

public abstract class ActionExecuterBase : IActionExecuter
{
    protected ActionExecuterBase()
    {
    }

    // Executers that show messages are made with the shell's UI work item (084's action handler hands it on).
    protected ActionExecuterBase(UIWorkItem? uiWorkItem)
    {
        UiWorkItem = uiWorkItem;
    }

    protected UIWorkItem? UiWorkItem { get; }

    public string? ProStPostfix { get; set; }

    public int[]? ProStValues { get; set; }

    public abstract void Execute(WorkItem parentWorkItem, object parameter);
}
