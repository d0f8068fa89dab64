/*
 * Generic key and value pair whose settable members are both data contract members; as a struct it
 * is copied on assignment.
 */
using System.Runtime.Serialization;

namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    [DataContract(Namespace = "http://xml.torderel.de/Framework/ServiceBus/Crosscut/Operations/V01")]
    public struct KeyValuePair <K,V>
    {
        [DataMember]
        public K Key { get; set; }
        [DataMember]
        public V Value { get; set; }
    }
}
