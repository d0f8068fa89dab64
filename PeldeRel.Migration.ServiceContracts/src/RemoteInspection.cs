/*
 * Forms the common base of every inspection result: a key, a result value, optional compressed
 * payload bytes, a lazily created list of action configurations, and display flags.
 */
using System.Runtime.Serialization;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// These attributes let DataContractSerializer accept the listed subclasses wherever a
    /// RemoteInspection is declared, such as inside RemoteInspectionsCollection. A new subclass
    /// must be added here, or serializing it fails.
    /// </summary>
    [KnownType(typeof(RemoteInspectionAclRights))]
    [KnownType(typeof(RemoteInspectionAreasDmsClassic))]
    [KnownType(typeof(RemoteInspectionCheckAclGroups))]
    [KnownType(typeof(RemoteInspectionDataPath))]
    [KnownType(typeof(RemoteInspectionDefectMedia))]
    [KnownType(typeof(RemoteInspectionDataQuality))]
    [KnownType(typeof(RemoteInspectionDiskSpace))]
    [KnownType(typeof(RemoteInspectionMissingAcls))]
    public class RemoteInspection
    {
        public byte[] CompressedBytesData { get; set; }
        public string Key { get; set; }
        public RemoteInspectionResult Result { get; set; }
        /// <summary>
        /// A null backing field is replaced by an empty collection on read, so ActionConfigurations
        /// is never null to callers.
        /// </summary>
        private RemoteInspectionActionConfigurationCollection _actionConfigurations;
        public RemoteInspectionActionConfigurationCollection ActionConfigurations
        {
            get { return _actionConfigurations ?? (_actionConfigurations = new RemoteInspectionActionConfigurationCollection()); }
            set { _actionConfigurations = value; }
        }
        /// <summary>
        /// Both display flags start true for a newly constructed inspection.
        /// </summary>
        public bool Visible { get; set; } = true;
        public bool Collapsed { get; set; } = true;
    }
}
