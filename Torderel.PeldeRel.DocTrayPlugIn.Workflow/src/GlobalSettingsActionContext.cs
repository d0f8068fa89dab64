/*
 * Binds the save-global-settings action key to the settings work item. The status handler always
 * reports the action as executable. The target handler forwards to
 * GlobalSettingsWorkItem.SaveGlobalSettings, which writes only if that work item has been
 * activated.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.ObjectBuilder;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    /// <summary>
    /// Defines the action context for the 'GlobalSettingsWorkItem'.
    /// </summary>
    [ActionContext("WorkItem")]
    public class GlobalSettingsActionContext
    {
        /// <summary>
        /// Injection-constructor
        /// </summary>
        [InjectionConstructor]
        public GlobalSettingsActionContext([Dependency] GlobalSettingsWorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// Query's if the global settings can be saved.
        /// </summary>
        /// <param name="status"></param>
        [ActionStatus("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveGlobalSettings")]
        public void SaveFormConfiguration(CommandStatusQueryResult status)
        {
            // A null query result is ignored, so nothing is reported.
            if (status != null)
            {
                status.Executable = true;
            }
        }

        /// <summary>
        /// Saves the global settings.
        /// </summary>
        [ActionTarget("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveGlobalSettings")]
        public void SaveGlobalSettings()
        {
            // Nothing is saved when the work item has not been activated yet, since it holds no
            // presentation before then.
            this.workItem.SaveGlobalSettings();
        }

        #region private members

        private readonly GlobalSettingsWorkItem workItem;

        #endregion
    }
}
