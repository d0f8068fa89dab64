/*
 * Drives the entry-mask tool page with the same run-then-activate pattern as the global-settings
 * page, plus one extra step. Before the first activation it loads any index-mask extension
 * plug-ins listed in configuration. Each activation publishes the action context, builds a new
 * presentation from the mask and environment managers and stores it in State for the view. Save
 * and reset requests arrive through the action context. After a save the action status is queried
 * again, and a reset replaces the presentation.
 */
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Collections;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DocTrayPlugIn.Workflow;
using Torderel.PeldeRel.DocTrayPlugIn.Business;
using Torderel.ProDiag.PlugInInterfaces;
using System;
using System.Linq;

namespace Torderel.PeldeRel.DiagPro.PlugIn.Workflow.FormConfiguration;

[WorkItem("Torderel.PeldeRel.DiagPro.PlugIn.Workflow.FormConfiguration.MaskConfigurationWorkItem", Singleton = true)]
public class MaskConfigurationWorkItem : UIWorkItem, IToolPageEntry, IMaskConfigurationWorkItem
{
    private readonly ISmartPartManager smartPartManager;
    private readonly string smartPartKey = Guid.NewGuid().ToString();
    private ISmartPart runningSmartPart;
    private MaskConfigurationActionContext actionContext;
    private bool runStarted;
    private IWorkspace workspace;
    private MaskConfigurationPresentation maskConfigurationPresentation;

    public MaskConfigurationWorkItem([ServiceDependency] ISmartPartManager smartPartManager)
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
            EventHandler<ActionContextEventArgs> activateActionContext = ActivateActionContext;
            if (activateActionContext != null)
                activateActionContext(this, new ActionContextEventArgs(actionContext, true, true));
            if (runningSmartPart == null)
                runningSmartPart = smartPartManager.AddNewSmartPart(smartPartKey, "Torderel.PeldeRel.DiagPro.PlugIn.Presentation.FormConfiguration.MaskConfigurationSmartPart", this);
            // Built anew on each activation, so the part list and the CanReset cache start fresh
            // each time the page is shown.
            maskConfigurationPresentation = new MaskConfigurationPresentation(Services.Get<IMaskConfigurationManager>(), Services.Get<IInstalledEnvironmentManager>());
            State["Torderel.PeldeRel.DiagPro.PlugIn.Workflow.MaskConfigurationState"] = maskConfigurationPresentation;
            // workspace must have been set through SetWorkspace beforehand (the tool page's host); the tray's settings
            // dialog, which runs this work item as its mask configuration page, sets none and shows the page itself.
            if (workspace != null)
                workspace.Show(runningSmartPart);
        }
    }

    protected override void OnRunStarted()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            base.OnRunStarted();
            actionContext = Items.AddNew<MaskConfigurationActionContext>();
            // Runs before Activate, so the plug-ins are loaded before the first presentation asks
            // the manager for available mask parts.
            LoadIndexMaskExtensionPlugIns();
            Activate();
            runStarted = true;
        }
    }

    [EventPublication("topic://IActionManager/ActivateActionContext")]
    public event EventHandler<ActionContextEventArgs> ActivateActionContext;

    private void LoadIndexMaskExtensionPlugIns()
    {
        PlugInCategoryInfoCollection categoryInfos;
        // If the configuration entry cannot be read, no plug-in is loaded or activated.
        if (!this.Services.Get<IConfigurationManager>().TryRead<PlugInCategoryInfoCollection>(out categoryInfos, "torderel.dmsdoctray.indexmask.extension"))
            return;
        IPlugInManager plugInManager = this.Services.Get<IPlugInManager>();
        // Plug-ins that are already loaded are skipped, so none is loaded twice.
        foreach (IPlugInCategoryInfo plugInCategoryInfo in categoryInfos.Where(plugInCategoryInfo => !plugInManager.IsPlugInLoaded(plugInCategoryInfo.PlugInRef)))
            plugInManager.LoadPlugIn(plugInCategoryInfo.PlugInRef);
        // Activation runs even when every listed plug-in was already loaded.
        plugInManager.ActivatePlugIns();
    }

    public void ActivateEntryPoint()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            // Only the first entry runs the work item; later ones reactivate it.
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

    public void SaveFormConfiguration()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            if (this.maskConfigurationPresentation != null)
                this.maskConfigurationPresentation.Save();
            // Querying the status again lets the reset action pick up the CanReset value that Save
            // has just set to true.
            this.Services.Get<IActionManager>().QueryStatus(actionContext);
        }
    }

    public bool CanResetFormConfiguration()
    {
        using (IMethodTrace localMethodTrace = Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            // False before the first activation, when no presentation exists.
            bool canReset = this.maskConfigurationPresentation != null && this.maskConfigurationPresentation.CanReset;
            Tracer.SetMethodReturnValue(localMethodTrace, canReset);
            return canReset;
        }
    }

    public void ResetFormConfiguration()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            // Reached only after an activation, because the reset action is enabled only while a
            // presentation exists.
            this.maskConfigurationPresentation.Reset();
            // The old presentation's lists still hold the data from before the reset, so a new one
            // is built and stored in State under the same key to reload the parts and clear the
            // CanReset cache.
            this.maskConfigurationPresentation = new MaskConfigurationPresentation(Services.Get<IMaskConfigurationManager>(), Services.Get<IInstalledEnvironmentManager>());
            State["Torderel.PeldeRel.DiagPro.PlugIn.Workflow.MaskConfigurationState"] = maskConfigurationPresentation;
        }
    }

    /// <summary>
    /// Drops unsaved edits: the presentation is built anew from the stored configurations (the tray's settings
    /// extension calls this when the user leaves a changed page without saving).
    /// </summary>
    public void RestoreFormConfigurationForCurrentContext()
    {
        using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this))
        {
            this.maskConfigurationPresentation = new MaskConfigurationPresentation(Services.Get<IMaskConfigurationManager>(), Services.Get<IInstalledEnvironmentManager>());
            State["Torderel.PeldeRel.DiagPro.PlugIn.Workflow.MaskConfigurationState"] = maskConfigurationPresentation;
        }
    }
}
