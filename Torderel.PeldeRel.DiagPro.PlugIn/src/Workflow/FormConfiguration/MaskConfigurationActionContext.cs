/*
 * Connects the reset and save form-configuration actions to the injected work item. Reset is
 * enabled only when the work item reports that a reset is possible, save is always enabled, and
 * both targets delegate to the work item.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.ObjectBuilder;

namespace Torderel.PeldeRel.DiagPro.PlugIn.Workflow.FormConfiguration;

[ActionContext("WorkItem")]
public class MaskConfigurationActionContext
{
    private readonly MaskConfigurationWorkItem workItem;

    [InjectionConstructor]
    public MaskConfigurationActionContext([Dependency] MaskConfigurationWorkItem workItem)
    {
        this.workItem = workItem;
    }

    [ActionStatus("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.ResetFormConfiguration")]
    public void ResetFormConfiguration(CommandStatusQueryResult status)
    {
        if (status != null)
        {
            // Asks the work item on every query, so the reset action follows the cached CanReset
            // answer, which becomes true after a save.
            status.Executable = this.workItem.CanResetFormConfiguration();
        }
    }

    [ActionTarget("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.ResetFormConfiguration")]
    public void ResetFormConfiguration()
    {
        this.workItem.ResetFormConfiguration();
    }

    [ActionStatus("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveFormConfiguration")]
    public void SaveFormConfiguration(CommandStatusQueryResult status)
    {
        if (status != null)
        {
            status.Executable = true;
        }
    }

    [ActionTarget("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveFormConfiguration")]
    public void SaveFormConfiguration()
    {
        this.workItem.SaveFormConfiguration();
    }
}
