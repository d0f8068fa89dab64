/*
 * WCF data contract returned by the activation service that bundles the activation confirmation,
 * the overall activation state, per-machine states, Ddma migration results and a check-migration
 * report. DmsActivation and ActivationState can be null, while the other three getters create an
 * empty instance on first read.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    [DataContract]
    [KnownType(typeof(List<RemoteDmsClassicRepositoryEntry>))]
    public class RemoteActivationReport
    {
        private RemoteExtendedConfirmation _dmsActivation;
        private RemoteActivationState _activationState;
        private RemoteMachineActivationStateCollection _machineActivationStates;
        private RemoteDdmaMigrationResultCollection _ddmaMigrationResults;
        private RemoteCheckMigrationReport _checkMigrationReport;

        [DataMember]
        public RemoteExtendedConfirmation DmsActivation
        {
            get { return _dmsActivation; }
            set { _dmsActivation = value; }
        }

        [DataMember]
        public RemoteActivationState ActivationState
        {
            get { return _activationState; }
            set { _activationState = value; }
        }

        [DataMember]
        public RemoteDdmaMigrationResultCollection DdmaMigrationResults
        {
            // The serializer does not run constructors, so when a message omits this member or
            // sends null, the lazy getter still hands out an empty collection after
            // deserialization.
            get { return _ddmaMigrationResults ?? (_ddmaMigrationResults = new RemoteDdmaMigrationResultCollection()); }
            set { _ddmaMigrationResults = value; }
        }

        [DataMember]
        public RemoteCheckMigrationReport CheckMigrationReport
        {
            get { return _checkMigrationReport ?? (_checkMigrationReport = new RemoteCheckMigrationReport()); }
            set { _checkMigrationReport = value; }
        }

        [DataMember]
        public RemoteMachineActivationStateCollection MachineActivationStates
        {
            get { return _machineActivationStates ?? (_machineActivationStates = new RemoteMachineActivationStateCollection()); }
            set { _machineActivationStates = value; }
        }
    }
}
