/*
 * Binds the save-global-settings action to the work item injected into it: the status handler
 * always marks the action executable, and the target hands the save on to that work item.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.ObjectBuilder;

namespace Torderel.PeldeRel.DiagPro.PlugIn.Workflow.GlobalSettings;

[ActionContext("WorkItem")]
public class GlobalSettingsActionContext
{
    private readonly GlobalSettingsWorkItem workItem;

    [InjectionConstructor]
    public GlobalSettingsActionContext([Dependency] GlobalSettingsWorkItem workItem)
    {
        this.workItem = workItem;
    }

    [ActionStatus("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveGlobalSettings")]
    public void SaveFormConfiguration(CommandStatusQueryResult status)
    {
        // A null status holder is skipped, so such a query changes nothing.
        if (status != null)
        {
            status.Executable = true;
        }
    }

    [ActionTarget("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveGlobalSettings")]
    public void SaveGlobalSettings()
    {
        workItem.SaveGlobalSettings();
    }
}
