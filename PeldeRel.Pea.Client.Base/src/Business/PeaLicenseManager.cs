/*
 * Decides whether the inbox assistant may run and holds its run licence. Permission depends only
 * on whether the environment component with key K0000256 is present and successfully installed,
 * and it is checked once and cached. A run licence for a feature key built from that same string
 * is allocated on the first TryAllocatePeaLicense call. The licence is kept in a field until
 * FreeAllocatedPeaLicense returns it and clears the field, after which the next try allocates
 * again.
 */
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Configuration;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.Hosting;
using Torderel.Framework.Licensing;
using Torderel.Framework.Messages;
using Torderel.Framework.Microkernel.ObjectLocatorModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.Base.Business
{
    [Service(typeof(IPeaLicenseManager))]
    public class PeaLicenseManager : IPeaLicenseManager
    {
        private readonly WorkItem workItem;
        private ILicenseManager licenseManager;
        private IPlugInManager plugInManager;
        private IRunLicenseProvider runLicenseProvider;
        private IRunLicense runningPeaLicense;
        private IMessageManager messageManager;
        private IEnvironmentManager environmentManager;
        private IComponent peaActivationComponent;
        /// <summary>
        /// Stays null until IsPeaAllowed first runs. After that the cached answer is returned, even
        /// if the installation state changes.
        /// </summary>
        private bool? isPeaAllowed;

        [InjectionConstructor]
        public PeaLicenseManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        private IComponent PeaActivationComponent => peaActivationComponent ?? (peaActivationComponent = EnvironmentManager.GetComponent("K0000256"));

        private ILicenseManager LicenseManager => licenseManager ?? (licenseManager = workItem.Services.Get<ILicenseManager>(true));

        private IPlugInManager PlugInManager => plugInManager ?? (plugInManager = workItem.Services.Get<IPlugInManager>());

        private IMessageManager MessageManager => messageManager ?? (messageManager = workItem.Services.Get<IMessageManager>());

        private IEnvironmentManager EnvironmentManager => environmentManager ?? (environmentManager = workItem.Services.Get<IEnvironmentManager>());

        public bool IsPeaAllowed
        {
            get
            {
                if (!isPeaAllowed.HasValue)
                {
                    // A missing component counts the same as one that did not install
                    // successfully.
                    if (PeaActivationComponent == null || !PeaActivationComponent.IsSuccessfullyInstalled())
                    {
                        isPeaAllowed = false;
                    }
                    else
                    {
                        isPeaAllowed = true;
                    }
                }

                return isPeaAllowed.Value;
            }
        }

        public bool TryAllocatePeaLicense(out IMessageObject message)
        {
            message = null;

            // Allocation runs only while no licence object is held. A failed allocation still
            // leaves a non-null object here, so later calls do not allocate again and only rebuild
            // the error message, until FreeAllocatedPeaLicense clears the field.
            if (runningPeaLicense == null)
            {
                // The licensing plug-in is loaded and activated before the licence manager is
                // asked for its run-licence provider.
                PlugInManager.LoadPlugIn("Torderel.Framework.Licensing");
                PlugInManager.ActivatePlugIns();

                runLicenseProvider = LicenseManager.GetRunLicenseProvider();
                var peaFeatureKey = new FeatureKey("K0000256", string.Empty);
                runningPeaLicense = runLicenseProvider.Allocate(peaFeatureKey);
            }

            // A message is produced only for a failed allocation that carries error info.
            // Otherwise message stays null, even when false is returned.
            if (runningPeaLicense != null && !runningPeaLicense.IsAllocated && runningPeaLicense.ErrorInfo != null)
            {
                message = runningPeaLicense.ErrorInfo.ToMessageObject(MessageManager);
            }

            return runningPeaLicense != null && runningPeaLicense.IsAllocated;
        }

        public void FreeAllocatedPeaLicense()
        {
            // The provider is set only together with an allocation attempt, so these checks cover
            // a call made before any TryAllocatePeaLicense. The licence field is cleared either
            // way.
            if (runLicenseProvider != null && runningPeaLicense != null)
            {
                runLicenseProvider.Free(runningPeaLicense);
            }
            runningPeaLicense = null;
        }
    }
}
