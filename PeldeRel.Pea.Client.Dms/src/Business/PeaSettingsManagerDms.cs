/*
 * Saves and loads the intake settings through the framework settings manager, always under the
 * same context and settings key. The settings manager is fetched from the work item on first use
 * and cached. Exceptions that PeaExceptionHelper does not class as system exceptions are traced
 * and become a return value. Loading uses the concrete PeaSettingsDms type, so objects saved here
 * must be of a type that reads back as PeaSettingsDms.
 */
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Dms.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.ExceptionHandling;
using PeldeRel.Pea.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.Dms.Business
{
	using System;

	[Service(typeof(IPeaSettingsManager))]
	public class PeaSettingsManagerDms : IPeaSettingsManager
	{
        private readonly WorkItem workItem;

        private ISettingsManager settingsManager;

        private ISettingsManager SettingsManager
        {
            get
            {
                // If the service lookup returns null, nothing is cached, and the lookup is tried
                // again on the next access.
                return this.settingsManager ?? (this.settingsManager = this.workItem.Services.Get<ISettingsManager>());
            }
        }

        [InjectionConstructor]
        public PeaSettingsManagerDms([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public SettingsSaveError SaveSettings(IPeaSettings peaSettings)
        {
            try
            {
                if (peaSettings == null)
                {
                    return SettingsSaveError.PeaSettingsEmpty;
                }

                // The cast to ISettings throws for objects that do not implement it. That
                // exception lands in the catch block like any other write failure.
                SettingsManager.WriteSettings("PeldeRel.Pea.Client.Dms.SettingsContext.Default", (ISettings)peaSettings, "PeldeRel.Pea.Client.Dms.Settings");

                return SettingsSaveError.Ok;
            }
            catch (System.Exception ex)
            {
                if (PeaExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                Tracer.Error(Namespace.TraceCategory, ex);
                // A failed write returns the same code as null input, so the caller cannot tell
                // the two cases apart.
                return SettingsSaveError.PeaSettingsEmpty;
            }
        }

        public IPeaSettings LoadSettings()
        {
            try
            {
                // The context and key must match those in SaveSettings. ReturnNull makes missing
                // settings come back as null rather than throwing.
                return this.SettingsManager.ReadSettings<PeaSettingsDms>("PeldeRel.Pea.Client.Dms.SettingsContext.Default", "PeldeRel.Pea.Client.Dms.Settings", false, NotPresentBehavior.ReturnNull);
            }
            catch (System.Exception ex)
            {
                if (PeaExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                Tracer.Error(Namespace.TraceCategory, ex);
                // A failed read also returns null, exactly like settings that were never saved.
                return null;
            }
        }
    }
}
