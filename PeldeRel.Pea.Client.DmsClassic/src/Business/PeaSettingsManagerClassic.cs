/*
 * Saves and loads the feature's settings through the framework settings manager under one fixed
 * context and name. When the plug-in manager reports automatic activation, it forces the feature
 * on. SaveSettings and LoadSettings both pass the object through CheckAutoActivatePeaSettings
 * first, so the enabled flag then reads true whatever is stored. Non-system exceptions are traced
 * and turned into an error result or null instead of escaping.
 */
using System;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.DmsClassic.InternalInterface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.WorkItemModel;

using IPeaSettings = PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects.IPeaSettings;
using PeaSettings = PeldeRel.Pea.Client.DmsClassic.InternalInterface.BusinessObjects.PeaSettings;

namespace PeldeRel.Pea.Client.DmsClassic.Business
{
    /// <summary>
    /// Implementation of <see cref="IPeaSettingsManager"/>.
    /// </summary>
    [Service(typeof(IPeaSettingsManager))]
    public class PeaSettingsManagerClassic : IPeaSettingsManager
    {
        private readonly WorkItem _workItem;
        private ISettingsManager _settingsManager;

        private IPeaPlugInManager _peaPlugInManager;

        /// <summary>
        /// Both services are resolved on first use and cached for the lifetime of this manager.
        /// </summary>
        private ISettingsManager SettingsManager => _settingsManager ?? (_settingsManager = _workItem.Services.Get<ISettingsManager>(true));

        private IPeaPlugInManager PeaPlugInManager => _peaPlugInManager ?? (_peaPlugInManager = _workItem.Services.Get<IPeaPlugInManager>(true));

        [InjectionConstructor]
        public PeaSettingsManagerClassic([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        /// <summary>
        /// Speichert Einstellungen für ein IPRO PEA
        /// </summary>
        /// <param name="peaSettings">Die Einstellungen.</param>
        /// <returns>Das Ergebnis des Speichervorgangs.</returns>
        public SettingsSaveError SaveSettings(IPeaSettings peaSettings)
        {
            try
            {
                if (peaSettings == null)
                {
                    // A null argument is reported as MissingSettings without touching the store.
                    return SettingsSaveError.MissingSettings;
                }

                // Runs before the write, so the flag is stored as true when automatic activation
                // is on; the caller's own object is changed as well.
                CheckAutoActivatePeaSettings(peaSettings);

                // The context and name must match those used in LoadSettings; the cast throws for
                // objects that do not implement the framework ISettings interface, which lands in
                // the catch below.
                SettingsManager.WriteSettings("PeldeRel.Pea.Client.Dms.SettingsContext.Default", (Torderel.Framework.SettingsModel.ISettings)peaSettings, "PeaSettings");

                return SettingsSaveError.None;
            }
            catch (Exception ex)
            {
                if (Base.InternalInterface.ExceptionHandling.PeaExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }

                Tracer.Error(Namespace.TraceCategory, ex);
                // Any other failure is reported as MissingSettings, the same value used for a null
                // argument.
                return SettingsSaveError.MissingSettings;
            }
        }

        /// <summary>
        /// Lädt die PEA-Einstellungen.
        /// </summary>
        /// <returns>Die PEA-Einstellungen</returns>
        public IPeaSettings LoadSettings()
        {
            try
            {
                var peaSettings = SettingsManager.ReadSettings<PeaSettings>("PeldeRel.Pea.Client.Dms.SettingsContext.Default", "PeaSettings", false);
                // Applied again on load so a stored disabled flag is overridden at runtime; a null
                // result is not a PeaSettings and passes through unchanged.
                CheckAutoActivatePeaSettings(peaSettings);
                return peaSettings;
            }
            catch (Exception ex)
            {
                if (Base.InternalInterface.ExceptionHandling.PeaExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                Tracer.Error(Namespace.TraceCategory, ex);
                // Callers receive null for a failed read and must handle it.
                return null;
            }
        }

        private void CheckAutoActivatePeaSettings(IPeaSettings peaSettings)
        {
            // Only the classic PeaSettings type is adjusted; other IPeaSettings implementations
            // and null are left as they are.
            if (PeaPlugInManager.IsAutoActivatePeaEnabled() && peaSettings is PeaSettings peaSettingsEx)
            {
                if (peaSettingsEx.PeaSetupSettings == null)
                {
                    // Missing setup settings are created with the flag already set.
                    peaSettingsEx.PeaSetupSettings = new PeaSetupSettings { IsPeaEnabled = true };
                }
                else
                {
                    peaSettingsEx.PeaSetupSettings.IsPeaEnabled = true;
                }
            }
        }
    }
}
