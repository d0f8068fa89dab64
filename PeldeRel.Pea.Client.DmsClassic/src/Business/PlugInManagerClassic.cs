/*
 * Registers and activates the three classic archive plug-ins from the installed component's
 * program folder, at most once per instance. LoadDmsPlugIns checks installation, which is cached
 * after the first query, and adds each assembly plug-in not yet registered. It then activates all
 * plug-ins and only afterwards marks the load as done; failures are traced and rethrown. The
 * Namespace helper supplies the trace category used by the classes in this namespace.
 */
using System;
using PeldeRel.Pea.Client.DmsClassic.InternalInterface.Business;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.DmsClassic.Business
{
    /// <summary>
    /// Implementiert die Methoden des IPlugInManagerClassic.
    /// </summary>
    [Service(typeof(IPlugInManagerClassic))]
    public class PlugInManagerClassic : IPlugInManagerClassic
    {
        /// <summary>
        /// Null until the installation is first queried; afterwards the cached answer is reused.
        /// </summary>
        private bool? isDmsClassicInstalled;
        private bool isDmsClassicPlugInLoaded;
        private readonly WorkItem workItem;
        private IPlugInManager plugInManager;
        private IEnvironmentManager environmentManager;

        private IPlugInManager PlugInManager => plugInManager ?? (plugInManager = workItem.Services.Get<IPlugInManager>(true));

        private IEnvironmentManager EnvironmentManager => environmentManager ?? (environmentManager = workItem.Services.Get<IEnvironmentManager>(true));

        /// <summary>
        /// Looked up anew on every access, unlike the installation flag.
        /// </summary>
        private IComponent DmsClassicComponent => EnvironmentManager.GetComponent("K0005201");

        private bool IsDmsClassicInstalled
        {
            get
            {
                if (!isDmsClassicInstalled.HasValue)
                {
                    var dms = EnvironmentManager.GetComponent("K0005201");
                    isDmsClassicInstalled = dms.IsSuccessfullyInstalled();
                }

                return isDmsClassicInstalled.Value;
            }
        }

        [InjectionConstructor]
        public PlugInManagerClassic([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        #region IPlugInManagerClassic Members

        public void LoadDmsPlugIns()
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
            {
                try
                {
                    // The loaded flag makes repeated calls do nothing once loading has succeeded.
                    if (IsDmsClassicInstalled && DmsClassicComponent != null && !isDmsClassicPlugInLoaded)
                    {
                        AddDmsPlugIn("Torderel.PeldeRel.Business");
                        AddDmsPlugIn("Torderel.PeldeRel.Data");
                        AddDmsPlugIn("Torderel.PeldeRel.Data.Saperion");
                        PlugInManager.ActivatePlugIns();
                        // Set only after activation returns, so an exception leaves the flag false
                        // and a later call tries again.
                        isDmsClassicPlugInLoaded = true;
                    }
                }
                catch (Exception)
                {
                    Tracer.Error(Namespace.TraceCategory, "DMS classic PlugIns cannot be loaded");
                    throw;
                }
            }
        }
        #endregion

        private void AddDmsPlugIn(string plugInName)
        {
            var assemblyPlugIn = new AssemblyPlugIn(plugInName, plugInName, DmsClassicComponent.ProgPath);
            // Plug-ins already registered under this name are skipped, so a retry does not add
            // duplicates.
            if (!PlugInManager.PlugIns.Contains(plugInName))
            {
                PlugInManager.PlugIns.Add(assemblyPlugIn);
            }
        }
    }

    internal sealed class Namespace
    {
        // Static members

        public static String TraceCategory = typeof(Namespace).Namespace;
    }
}
