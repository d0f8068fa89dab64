// Stand-in for the framework's service-bus business object: the base of every object an operation carries.
using System;
using System.Runtime.Serialization;

namespace Torderel.Framework.ServiceBus
{
    [Serializable]
    [DataContract(Namespace = "http://xml.torderel.de/Framework/ServiceBus/V01")]
    public class BusinessObject
    {
    }
}
