/*
 * Loads and activates the document-management and viewer plug-in packages on demand. Both loads
 * share one path: get the component's configuration context, load the package by its key, then
 * activate the plug-ins. Each package has a flag that makes repeat calls return at once. The flag
 * is set only after the load returns, so a load that throws is tried again on the next call. The
 * three framework services are resolved from the work item lazily, on first use.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.PlugIn.Dibu.Business.OpCodes;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.PlugIn.Dibu.Business
{
    [Service(typeof(IDibuPlugInLoader))]
    public class DibuPlugInLoader : IDibuPlugInLoader
    {
        [SuppressMessage("Usage", "CA2213:Dispose-Methoden implementieren", Justification = "Kommt vom WorkItem")]
        private readonly Lazy<IPlugInManager> plugInManager;

        [SuppressMessage("Usage", "CA2213:Dispose-Methoden implementieren", Justification = "Kommt vom WorkItem")]
        private readonly Lazy<IConfigurationManager> configurationManager;

        [SuppressMessage("Usage", "CA2213:Dispose-Methoden implementieren", Justification = "Kommt vom WorkItem")]
        private readonly Lazy<IInstalledEnvironmentManager> installedEnvironmentManager;

        private bool documentManagementLoaded;
        private bool viewerLoaded;

        public DibuPlugInLoader([ServiceDependency] WorkItem workItem)
        {
            using (DmsRecorder.RecordScope(Reasons.RealtimeTrace, DibuPlugInLoaderOpCodes.Constructor, null))
            {
                plugInManager = new Lazy<IPlugInManager>(() => workItem.Services.Get<IPlugInManager>(true));
                configurationManager = new Lazy<IConfigurationManager>(() => workItem.Services.Get<IConfigurationManager>(true));
                installedEnvironmentManager = new Lazy<IInstalledEnvironmentManager>(() => workItem.Services.Get<IInstalledEnvironmentManager>(true));
            }
        }

        /// <summary>
        /// The package key ends with the installed environment's MasterActiveDMS value; for
        /// example, X gives "PeldeRel.PlugIn.Dibu.Documents.X". The value "NoActiveDMS" throws
        /// PlugInException before anything is loaded.
        /// </summary>
        public void LoadDocumentManagement()
        {
            using (DmsRecorder.RecordScope(Reasons.RealtimeTrace, DibuPlugInLoaderOpCodes.LoadDocumentManagement, null))
            {
                if (documentManagementLoaded)
                {
                    return;
                }

                var masterActiveDms = installedEnvironmentManager.Value.GetInstalledEnvironment().MasterActiveDMS;
                if (masterActiveDms == "NoActiveDMS")
                {
                    throw new PlugInException("Es ist kein Dokumentenmanagement aktiv");
                }

                var documentManagementKey = "PeldeRel.PlugIn.Dibu.Documents." + masterActiveDms;
                LoadAndActivatePlugInPackage(documentManagementKey);

                documentManagementLoaded = true;
            }
        }

        public void LoadViewer()
        {
            using (DmsRecorder.RecordScope(Reasons.RealtimeTrace, DibuPlugInLoaderOpCodes.LoadViewer, null))
            {
                if (viewerLoaded)
                {
                    return;
                }

                LoadAndActivatePlugInPackage("PeldeRel.PlugIn.Dibu.Viewer");

                viewerLoaded = true;
            }
        }

        /// <summary>
        /// Both packages use the same configuration context, and ActivatePlugIns is called after
        /// every single load.
        /// </summary>
        private void LoadAndActivatePlugInPackage(string key)
        {
            using (DmsRecorder.RecordScope(Reasons.RealtimeTrace, DibuPlugInLoaderOpCodes.LoadAndActivatePlugInPackage, key))
            {
                var configurationContext = configurationManager.Value.GetConfigurationContext("PeldeRel.PlugIn.Dibu.Component");
                plugInManager.Value.LoadPlugInPackage(configurationContext, key);

                plugInManager.Value.ActivatePlugIns();
            }
        }
    }
}
