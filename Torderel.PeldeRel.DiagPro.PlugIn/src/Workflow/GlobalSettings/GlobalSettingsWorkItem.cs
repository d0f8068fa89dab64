/*
 * Drives the global-settings tool page. The first ActivateEntryPoint call runs the work item.
 * OnRunStarted creates the action context and then activates, so OnActivated can publish that
 * context. OnActivated also creates the smart part once under a fresh key, builds a new
 * presentation, stores it in State for the view and shows the part in the workspace chosen earlier
 * through SetWorkspace. Later entry calls only reactivate, and the save action reaches
 * SaveGlobalSettings, which forwards to the current presentation.
 */
using Torderel.Framework.ActionModel;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DocTrayPlugIn.Workflow;
using Torderel.ProDiag.PlugInInterfaces;
using System;

namespace Torderel.PeldeRel.DiagPro.PlugIn.Workflow.GlobalSettings;

[WorkItem("Torderel.PeldeRel.DiagPro.PlugIn.Workflow.GlobalSettings.GlobalSettingsWorkItem", Singleton = true)]
public class GlobalSettingsWorkItem : UIWorkItem, IToolPageEntry
{
    private readonly ISmartPartManager smartPartManager;
    private readonly string smartPartKey = Guid.NewGuid().ToString();
    private ISmartPart runningSmartPart;
    private GlobalSettingsActionContext actionContext;
    private bool runStarted;
    private IWorkspace workspace;
    private IGlobalSettingsPresentation globalSettingsPresentation;

    public GlobalSettingsWorkItem([ServiceDependency] ISmartPartManager smartPartManager)
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this, new object[1]
        {
            smartPartManager
        }))
            this.smartPartManager = smartPartManager;
    }

    protected override void OnActivated()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            base.OnActivated();
            // The handler is copied to a local before the null check, so a subscriber removed in
            // between cannot cause a call on null.
            EventHandler<ActionContextEventArgs> activateActionContext = ActivateActionContext;
            if (activateActionContext != null)
                activateActionContext(this, new ActionContextEventArgs(actionContext, true, true));
            if (runningSmartPart == null)
                runningSmartPart = smartPartManager.AddNewSmartPart(smartPartKey, "Torderel.PeldeRel.DiagPro.PlugIn.Presentation.GlobalSettings.GlobalSettingsSmartPart", this);
            // A fresh presentation on every activation starts with no cached settings, so they are
            // read again on first access.
            globalSettingsPresentation = new GlobalSettingsPresentation(Services.Get<ISettingsManager>());
            State["Torderel.PeldeRel.DiagPro.PlugIn.Workflow.GlobalSettingsState"] = globalSettingsPresentation;
            // workspace is set only by SetWorkspace, which must therefore be called before the
            // first activation.
            workspace.Show(runningSmartPart);
        }
    }

    protected override void OnRunStarted()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            base.OnRunStarted();
            actionContext = Items.AddNew<GlobalSettingsActionContext>();
            // Activate must come after the action context exists, because OnActivated publishes
            // it.
            Activate();
            runStarted = true;
        }
    }

    [EventPublication("topic://IActionManager/ActivateActionContext")]
    public event EventHandler<ActionContextEventArgs> ActivateActionContext;

    public void ActivateEntryPoint()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            // runStarted turns later entries into plain reactivation instead of a second run.
            if (runStarted)
                Activate();
            else
                Run();
        }
    }

    public void SetWorkspace(string workspaceKey)
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this, new object[1]
        {
            workspaceKey
        }))
            this.workspace = this.Workspaces[workspaceKey];
    }

    /// <summary>
    /// Empty: saving goes through the save action instead, and the tool-page events below never
    /// keep subscribers, so they are never raised.
    /// </summary>
    public void SaveContent()
    {
    }

    public void RefreshContent()
    {
    }

    public event EventHandler BecameDirty
    {
        add
        {
        }
        remove
        {
        }
    }

    public event EventHandler Saved
    {
        add
        {
        }
        remove
        {
        }
    }

    public void SaveGlobalSettings()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            // There is nothing to save before the first activation has created the presentation.
            if (this.globalSettingsPresentation == null)
                return;
            this.globalSettingsPresentation.Save();
        }
    }
}
