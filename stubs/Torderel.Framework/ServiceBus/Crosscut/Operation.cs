// Stand-in for the framework's crosscut operation: a request whose BusinessObject properties are the input of its process.
using System;
using System.Runtime.Serialization;

namespace Torderel.Framework.ServiceBus.Crosscut
{
    [Serializable]
    [DataContract(Namespace = "http://xml.torderel.de/Framework/ServiceBus/Crosscut/Operations/V01")]
    public class Operation : BusinessObject
    {
    }
}
