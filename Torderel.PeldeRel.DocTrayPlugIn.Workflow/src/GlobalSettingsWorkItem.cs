/*
 * Runs the global settings configuration screen. Starting the run creates the action context and
 * activates the work item. Activation announces that context to the action manager, adds the
 * settings view once, and stores a fresh GlobalSettingsPresentation in the work item state. Saving
 * goes through the action context to SaveGlobalSettings, which asks the presentation from the
 * latest activation to write the settings.
 */
using System;
using Torderel.PeldeRel.Data.Saperion;
using Torderel.PeldeRel.Logging;
using Torderel.PeldeRel.Shared.Interface;
using PeldeRel.Interface.Structure;
using PeldeRel.Interface.Tools;
using Torderel.Framework;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    /// <summary>
    /// Defines the entry point for the global settings configuration.
    /// </summary>
    [WorkItem("Torderel.PeldeRel.DocTrayPlugIn.Workflow.GlobalSettingsWorkItem")]
    public class GlobalSettingsWorkItem : UIWorkItem, IGlobalSettingsWorkItem
    {

        #region Injection Constructor

        /// <summary>
        /// Injection Constructor
        /// </summary>
        /// <param name="smartPartManager">The SmartPartManager of this WorkItem</param>
        public GlobalSettingsWorkItem([ServiceDependency] ISmartPartManager smartPartManager)
        {
            using (Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Texts, Namespace.TraceCategory, this, smartPartManager))
            {
                this._smartPartManager = smartPartManager;
            }
        }

        #region UIWorkItem life cycle implementation

        /// <summary>
        /// activation logic
        /// </summary>
        protected override void OnActivated()
        {
            using (Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Texts, Namespace.TraceCategory, this, null))
            {
                base.OnActivated();
                // Copied to a local before the null check so that a handler removed in between
                // cannot make the call fail.
                var activateActionContext = this.ActivateActionContext;
                if (activateActionContext != null)
                {
                    // Relies on _actionContext already being set by OnRunStarted; an activation
                    // before the run started would publish a null context.
                    activateActionContext(this, new ActionContextEventArgs(_actionContext, true, true));
                }

                // hand over current settings
                if (this._runningSmartPart == null)
                {
                    // The view is added only on the first activation; later activations keep it
                    // and only replace the presentation.
                    this._runningSmartPart = this._smartPartManager.AddNewSmartPart("Torderel.PeldeRel.DocTrayPlugIn.Presentation.GlobalSettingsView", "Torderel.PeldeRel.DocTrayPlugIn.Presentation.GlobalSettingsView", this);
                }
                // A new presentation on each activation rereads the stored settings on first use.
                // Unsaved changes held by the previous presentation are therefore dropped, and a
                // later SaveGlobalSettings writes through the new instance.
                this._globalSettingsPresentation = new GlobalSettingsPresentation(this.Services.Get<ISettingsManager>());
                // This state entry is overwritten on every activation with the newest
                // presentation.
                this.State["Torderel.PeldeRel.Workflow.GlobalSettingsState"] = this._globalSettingsPresentation;
            }
        }

        /// <summary>
        /// Start this <see cref="WorkItem"/>
        /// </summary>
        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Texts, Namespace.TraceCategory, this, null))
            {
                base.OnRunStarted();
                // Must run before Activate, because OnActivated publishes this context. The
                // container builds it and resolves the work item dependency of its constructor.
                _actionContext = this.Items.AddNew<GlobalSettingsActionContext>();
                this.Activate();
            }
        }
        #endregion

        #endregion

        #region IGlobalSettingsWorkItem Members

        /// <summary>
        /// Action firing
        /// </summary>
        [EventPublication("topic://IActionManager/ActivateActionContext")]
        public event EventHandler<ActionContextEventArgs> ActivateActionContext;

        /// <summary>
        /// Sets the workspace
        /// </summary>
        public void SetWorkspace(string workspaceKey)
        {}

        /// <summary>
        /// Saving the content
        /// </summary>
        public void SaveContent()
        {}

        /// <summary>
        /// Refresh the content of the global settings
        /// </summary>
        public void RefreshContent()
        {}

        /// <summary>
        /// Event to indicate that the content is marked as dirty
        /// </summary>
        public event EventHandler BecameDirty
        {
            add
            { }
            remove
            { }
        }

        /// <summary>
        /// Event to indicate that the content has been saved
        /// </summary>
        public event EventHandler Saved
        {
            add
            { }
            remove
            { }
        }

        /// <summary>
        /// Saving the global settings
        /// </summary>
        public void SaveGlobalSettings()
        {
            using (Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Texts, Namespace.TraceCategory, this, null))
            {
                // Without a prior activation there is no presentation, and the call returns
                // without saving.
                if (_globalSettingsPresentation != null)
                {
                    _globalSettingsPresentation.Save();
                }
            }
        }

        #region private member
        private readonly ISmartPartManager _smartPartManager;
        private ISmartPart _runningSmartPart;
        private GlobalSettingsActionContext _actionContext;
        /// <summary>
        /// Replaced on every activation; null until the first one.
        /// </summary>
        private IGlobalSettingsPresentation _globalSettingsPresentation;
        #endregion

        #endregion
    }
}
