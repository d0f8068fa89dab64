/*
 * Reports the state of all migration prerequisites. It carries the read-only mode, an overall
 * fulfilled flag, progress and state, confirmation and hint lists, the inspections, and the
 * area-mapping configuration. Being a data contract, it exchanges only the members marked
 * DataMember. The collection and configuration members are created on first read, so callers get
 * empty objects instead of null.
 */
using System.Runtime.Serialization;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// DataContractSerializer runs no constructor when it builds an instance. The lazy getters
    /// below therefore still supply empty values for any member absent from the message.
    /// </summary>
    [DataContract]
    public class RemoteRequirementsReport
    {
        private RemoteExtendedConfirmationsCollection _confirmations;
        private RemoteExtendedConfirmationsCollection _hints;
        private RemoteInspectionsCollection _inspections;
        private RemoteAreaMappingConfiguration _remoteAreaMappingConfiguration;
        [DataMember]
        public RemoteReadOnlyMode ReadOnlyMode { get; set; }
        [DataMember]
        public bool AllRequirementsFulfilled { get; set; }
        /// <summary>
        /// This confirmation and the next one are not created lazily and can be null after
        /// construction or deserialization.
        /// </summary>
        [DataMember] 
        public RemoteExtendedConfirmation ArpImported { get; set; }

        [DataMember]
        public RemoteExtendedConfirmation DoNotShowInformationForAccessProtectionAgain { get; set; }

        [DataMember]
        public bool IsDocumentProtectionVisible { get; set; }
        [DataMember]
        public bool IsMittelstand { get; set; }
        /// <summary>
        /// This list uses the _confirmations field. Hints uses its own _hints field, so the two
        /// lists never share items.
        /// </summary>
        [DataMember]
        public RemoteExtendedConfirmationsCollection AccessProtectionConfirmations
        {
            get { return _confirmations ?? (_confirmations = new RemoteExtendedConfirmationsCollection()); }
            set { _confirmations = value; }
        }
        [DataMember]
        public RemoteRequirementsState State { get; set; }
        [DataMember]
        public int Progress { get; set; }
        [DataMember]
        public RemoteExtendedConfirmationsCollection Hints
        {
            get { return _hints ?? (_hints = new RemoteExtendedConfirmationsCollection()); }
            set { _hints = value; }
        }
        [DataMember]
        public RemoteInspectionsCollection Inspections
        {
            get { return _inspections ?? (_inspections = new RemoteInspectionsCollection()); }
            set { _inspections = value; }
        }
        /// <summary>
        /// The getter builds a default configuration whose own collections and confirmation are in
        /// turn lazy. Reading the chain therefore never yields null.
        /// </summary>
        [DataMember]
        public RemoteAreaMappingConfiguration AreaMappingConfiguration
        {
            get { return _remoteAreaMappingConfiguration ?? (_remoteAreaMappingConfiguration = new RemoteAreaMappingConfiguration()); }
            set { _remoteAreaMappingConfiguration = value; }
        }
    }
}
