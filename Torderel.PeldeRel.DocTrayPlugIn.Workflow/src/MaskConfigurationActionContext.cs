/*
 * Connects the reset and save form-configuration action keys to MaskConfigurationWorkItem. For
 * each key, a status overload answers whether the action may run, and a parameterless overload of
 * the same name carries it out. The attributes, not the names, bind each method to its key. Reset
 * is enabled only when the work item says it can reset, while save is always enabled.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.ObjectBuilder;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    /// <summary>
    /// Defines the action context for the <see cref="MaskConfigurationWorkItem"/>.
    /// </summary>
    [ActionContext("WorkItem")]
    public class MaskConfigurationActionContext
    {
        /// <summary>
        /// Injection-constructor
        /// </summary>
        [InjectionConstructor]
        public MaskConfigurationActionContext([Dependency] MaskConfigurationWorkItem workItem)
        {
            this.workItem = workItem;
        }

        #region public methods

        /// <summary>
        /// Query's if the form configuration can be reset.
        /// </summary>
        /// <param name="status"></param>
        [ActionStatus("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.ResetFormConfiguration")]
        public void ResetFormConfiguration(CommandStatusQueryResult status)
        {
            // A null query result is skipped, and CanResetFormConfiguration is not consulted then.
            if (status != null)
            {
                // Asked again on every status query, so the enabled state follows the work item's
                // current state.
                status.Executable = workItem.CanResetFormConfiguration();
            }
        }

        /// <summary>
        /// Resets the form configuration.
        /// </summary>
        [ActionTarget("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.ResetFormConfiguration")]
        public void ResetFormConfiguration()
        {
            workItem.ResetFormConfiguration();
        }

        /// <summary>
        /// Query's if the form configuration can be saved.
        /// </summary>
        /// <param name="status"></param>
        [ActionStatus("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveFormConfiguration")]
        public void SaveFormConfiguration(CommandStatusQueryResult status)
        {
            if (status != null)
            {
                // Unlike reset, saving does not consult the work item.
                status.Executable = true;
            }
        }

        /// <summary>
        /// Saves the form configuration.
        /// </summary>
        [ActionTarget("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveFormConfiguration")]
        public void SaveFormConfiguration()
        {
            workItem.SaveFormConfiguration();
        }

        #endregion

        #region private members

        private readonly MaskConfigurationWorkItem workItem;

        #endregion
    }
}
