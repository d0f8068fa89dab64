/*
 * Keeps a migration's mapping from classic archive areas to new DMS areas consistent.
 * UpdateAreaNames replaces stored area details with fresh ones. When an area changed type or was
 * switched off, it calls ClearAreaMappingsWithAreaId to remove every mapping that points at that
 * area. UpdateAreaMappingChoice writes one user choice into the mappings for the matching classic
 * area, and UpdateAreaMappingConfiguration collects platform facts and hands the rebuild to
 * AreaMappingConfigurationUpdater. All methods change the passed configuration objects in place
 * and run inside a recorder scope.
 */
using PeldeRel.Base.Interface.Infrastructure.Environment;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using System;
using System.Linq;
namespace PeldeRel.Migration.Service.Business
{
    [Service(typeof(IAreaMappingManager))]
    public class AreaMappingManager : IAreaMappingManager
    {
        private IPlatformManager PlatformManager { get; }

        public AreaMappingManager([ServiceDependency] IPlatformManager platformManager)
        {
            this.PlatformManager = platformManager;
        }

        public void UpdateAreaNames(RemoteAreaMappingConfiguration areaMappingConfiguration, RemoteAreaDmsCollection newAreasDms)
        {
            using (DmsRecorder.RecordScope(Reasons.Cause, AreaMappingManagerModule.UpdateAreaNames, string.Empty))
            {
                Guard.ArgumentNotNull(areaMappingConfiguration, "areaMappingConfiguration");
                Guard.ArgumentNotNull(newAreasDms, "newAreasDms");
                RemoteAreaDmsCollection areasDms = areaMappingConfiguration.AreasDms;
                foreach (RemoteAreaDms areaDms in newAreasDms)
                {
                    // Only areas already in the configuration are refreshed; an id that appears
                    // only in newAreasDms is skipped, so this never adds areas.
                    RemoteAreaDms oldAreaDms = areasDms.FirstOrDefault((RemoteAreaDms x) => x.Id == areaDms.Id);
                    if (oldAreaDms != null)
                    {
                        // Mappings are dropped when the type differs or the area went from enabled
                        // to disabled: Enabled true before and false now clears them, while false
                        // before and true now keeps them.
                        if (oldAreaDms.Type != areaDms.Type || (oldAreaDms.Enabled && !areaDms.Enabled))
                        {
                            ClearAreaMappingsWithAreaId(areaMappingConfiguration, oldAreaDms.Id);
                        }
                        // The new entry takes the old one's slot, so the list keeps its order and
                        // count.
                        areasDms[areasDms.IndexOf(oldAreaDms)] = areaDms;
                    }
                }
            }
        }

        public void UpdateAreaMappingChoice(RemoteAreaMappingCollection areaMappings, RemoteAreaMappingChoice areaMappingChoice)
        {
            using (DmsRecorder.RecordScope(Reasons.Cause, AreaMappingManagerModule.UpdateAreaMappingChoice, string.Empty))
            {
                foreach (RemoteAreaMapping item in areaMappings)
                {
                    // The double negation is an equality test, so every mapping whose classic area
                    // equals the choice's classic area is updated, duplicates included.
                    if (!(item.AreaDmsClassic != areaMappingChoice.AreaDmsClassic))
                    {
                        // Any type other than DocumentsClientRelated is written to the case-file
                        // side.
                        if (areaMappingChoice.Type == RemoteAreaMappingType.DocumentsClientRelated)
                        {
                            item.DocumentsClientRelated.AreaDms = areaMappingChoice.AreaDms;
                            item.DocumentsClientRelated.IsStandardAreaDms = areaMappingChoice.IsStandardAreaDms;
                        }
                        else
                        {
                            item.DocumentsCaseFileRelated.AreaDms = areaMappingChoice.AreaDms;
                            item.DocumentsCaseFileRelated.IsStandardAreaDms = areaMappingChoice.IsStandardAreaDms;
                        }
                    }
                }
            }
        }

        public void UpdateAreaMappingConfiguration(RemoteAreaMappingConfiguration areaMappingConfiguration, RemoteInspectionAreasDmsClassic inspectionAreasDmsClassic, bool isAnwaltLicenseAvailable)
        {
            using (DmsRecorder.RecordScope(Reasons.Cause, AreaMappingManagerModule.UpdateAreaMappingConfiguration, string.Empty))
            {
                // True when either of the two listed components is installed on the platform.
                bool isMasterDataChildAdressenAvailable = this.PlatformManager.IsComponentInstalled("K0005035") || this.PlatformManager.IsComponentInstalled("AK000207");
                // The license flag comes from the caller, while the platform kind and component
                // availability are read here.
                AreaMappingConfigurationUpdater.Update(areaMappingConfiguration, inspectionAreasDmsClassic, isAnwaltLicenseAvailable, this.PlatformManager.IsBo, isMasterDataChildAdressenAvailable);
            }
        }

        private static void ClearAreaMappingsWithAreaId(RemoteAreaMappingConfiguration areaMappingConfiguration, int areaId)
        {
            using (DmsRecorder.RecordScope(Reasons.Cause, AreaMappingManagerModule.ClearAreaMappingsWithAreaId, string.Empty))
            {
                foreach (RemoteAreaMapping item in areaMappingConfiguration.AreaMappings)
                {
                    // Both sides are checked separately, so a mapping that points at the area for
                    // both client and case-file documents loses both. Resetting IsStandardAreaDms
                    // stops a cleared side from still being flagged as standard.
                    if (item.DocumentsClientRelated.AreaDms == areaId)
                    {
                        item.DocumentsClientRelated.AreaDms = null;
                        item.DocumentsClientRelated.IsStandardAreaDms = false;
                    }
                    if (item.DocumentsCaseFileRelated.AreaDms == areaId)
                    {
                        item.DocumentsCaseFileRelated.AreaDms = null;
                        item.DocumentsCaseFileRelated.IsStandardAreaDms = false;
                    }
                }
            }
        }
    }
}
