/*
 * Contract for maintaining area mappings: renaming areas from a new area collection, applying a
 * mapping choice to a set of mappings, and updating the configuration from inspected areas and a
 * licence flag.
 */
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.Business
{
  /// <summary>
  /// Responsible for AreaMapping.
  /// </summary>
  public interface IAreaMappingManager
  {
    void UpdateAreaNames(RemoteAreaMappingConfiguration areaMappingConfiguration, RemoteAreaDmsCollection newAreasDms);
    void UpdateAreaMappingChoice(RemoteAreaMappingCollection areaMappings, RemoteAreaMappingChoice areaMappingChoice);

    void UpdateAreaMappingConfiguration(RemoteAreaMappingConfiguration areaMappingConfiguration, RemoteInspectionAreasDmsClassic inspectionAreasDmsClassic, bool isAnwaltLicenseAvailable);
  }
}
