/*
 * Reports which optional components and plug-ins are present, using the installation state and
 * extra configuration of components with fixed ids, read through the environment manager.
 * IsIndiEnabled reads its answer again on every call. IsAutoActivatePeaEnabled and
 * IsDocTrayForForeignSystem compute theirs once and keep it in nullable fields for the life of the
 * instance. LoadIndiPlugIn checks whether its plug-in is already active, so repeated calls do not
 * load it twice.
 */
using System;
using PeldeRel.Pea.Client.Base.InternalInterface;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Pea.Client.Base.Business
{
    [Service(typeof(IPeaPlugInManager))]
    public sealed class PeaPlugInManager : IPeaPlugInManager
    {
        private readonly IEnvironmentManager _environmentManager;
        private readonly IPlugInManager _plugInManager;

        /// <summary>
        /// Null means not yet computed. Once set, the stored value is returned without checking the
        /// component again, so later changes to its installation or configuration are not seen by
        /// this instance.
        /// </summary>
        private bool? _isAutoActivatePeaEnabled = null;
        private bool? _isDocTrayForForeignSystem = null;

        [InjectionConstructor]
        public PeaPlugInManager(
            [ServiceDependency] IEnvironmentManager environmentManager,
            [ServiceDependency] IPlugInManager plugInManager)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, new object[] { environmentManager, plugInManager }))
            {
                _environmentManager = environmentManager;
                _plugInManager = plugInManager;
            }
        }

        /// <summary>
        /// Determines if the application was started using the TORDEREL Doctray Indimessages mailbox watcher service.
        /// </summary>
        /// <returns>True if the PEA was startet in indi context, false otherwise</returns>
        public bool IsIndiEnabled()
        {
            // Read on every call and never cached. The Configuration entry of the executable's
            // additional info must hold Context equal to "PeaIndi"; the comparison is
            // case-sensitive, and a missing key gives false.
            var configuration = _environmentManager.GetComponent("K0005220").GetDetailInfo(
                DetailInfoLocation.Executable, DetailInfoSection.AdditionalInfo, "Configuration");
            if (configuration.ContainsKey("Context") && configuration["Context"] == "PeaIndi")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads the plug in for indi
        /// </summary>
        public void LoadIndiPlugIn()
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
            {
                // An already active plug-in ends the call here, so calling this more than once
                // does not load it a second time.
                if (_plugInManager.IsPlugInActive("PeldeRel.Indi.AutomationExtender"))
                {
                    return;
                }

                _plugInManager.LoadPlugIn("PeldeRel.Indi.AutomationExtender");
                // Activation follows loading; without it the loaded plug-in would not be put into
                // use.
                _plugInManager.ActivatePlugIns();
            }
        }

        /// <summary>
        /// Is it allowed to automatically open and analyze an imported document on doctray.
        /// </summary>
        /// <returns>True if enabled, false otherwise</returns>
        public bool IsAutoActivatePeaEnabled()
        {
            if (_isAutoActivatePeaEnabled.HasValue)
            {
                return _isAutoActivatePeaEnabled.Value;
            }

            using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
            {
                var peaIndiInfo = _environmentManager.GetComponent("K0008030");
                // A component that is not successfully installed gives false. That result is
                // cached and also traced as an error.
                if (!peaIndiInfo.IsSuccessfullyInstalled())
                {
                    _isAutoActivatePeaEnabled = false;
                    Tracer.Error(Namespace.TraceCategory, "IsAutoActivatePeaEnabled K0008030 not successfully installed!");
                    Tracer.SetMethodReturnValue(methodTrace, _isAutoActivatePeaEnabled);

                    return _isAutoActivatePeaEnabled.Value;
                }

                // Default set before the configuration is read, so every path below leaves a value
                // in the field for the final return.
                _isAutoActivatePeaEnabled = false;

                var configuration = peaIndiInfo.GetDetailInfo(DetailInfoLocation.Executable, DetailInfoSection.AdditionalInfo, "Configuration");
                if (configuration.ContainsKey("AutoActivate"))
                {
                    var keyData = configuration["AutoActivate"];
                    // The value is trimmed before comparing, so " 1 " enables the feature, while
                    // "true", "2" or null do not.
                    if (keyData != null && string.Compare(keyData.Trim(), "1", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        _isAutoActivatePeaEnabled = true;
                    }
                    else
                    {
                        Tracer.Verbose(Namespace.TraceCategory, "Key not Active: AutoActivate=1 Value: " + keyData);
                    }
                }
                else
                {
                    Tracer.Verbose(Namespace.TraceCategory, "AutoActivate not found: AdditionalInfo/Configuration!");
                }
                Tracer.SetMethodReturnValue(methodTrace, _isAutoActivatePeaEnabled);

                return _isAutoActivatePeaEnabled.Value;
            }
        }

        /// <summary>
        /// Check if diadmin for doctray is installed
        /// </summary>
        /// <returns>True if diadmin is installed, false otherwise</returns>
        public bool IsDocTrayForForeignSystem()
        {
            if (_isDocTrayForForeignSystem.HasValue)
            {
                return _isDocTrayForForeignSystem.Value;
            }

            using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
            {
                // True exactly when this component reports a successful installation; the result
                // is cached after the first call.
                var diAdmin = _environmentManager.GetComponent("K0000270");
                if (diAdmin.IsSuccessfullyInstalled())
                {
                    _isDocTrayForForeignSystem = true;
                }
                else
                {
                    _isDocTrayForForeignSystem = false;
                }
                Tracer.SetMethodReturnValue(methodTrace, _isDocTrayForForeignSystem);

                return _isDocTrayForForeignSystem.Value;
            }
        }
    }
}
