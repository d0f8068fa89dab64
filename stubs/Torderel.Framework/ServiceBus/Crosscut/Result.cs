// Stand-in for the framework's crosscut result: what a process step hands back to the caller of an operation.
using System;
using System.Runtime.Serialization;

namespace Torderel.Framework.ServiceBus.Crosscut
{
    [Serializable]
    [DataContract(Namespace = "http://xml.torderel.de/Framework/ServiceBus/Crosscut/V01")]
    public class Result : BusinessObject
    {
        [DataMember]
        public ResultType ResultType { get; set; }

        [DataMember]
        public string ResultMessage { get; set; }
    }
}
