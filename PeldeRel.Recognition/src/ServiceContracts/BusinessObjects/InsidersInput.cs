/*
 * Data contract with a recognition category and attribute pairs. The name KeyValuePair resolves to
 * this namespace's struct, not the System.Collections.Generic one.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Torderel.Framework.ServiceBus;

namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    [DataContract(Namespace = "http://xml.torderel.de/Framework/ServiceBus/Crosscut/Operations/V01")]
    public class InsidersInput : BusinessObject
    {        
        [DataMember]
        public string RecognitionCategory { get; set; }
        [DataMember]
        public List<KeyValuePair<string, string>> StackAttributes { get; set; }
    }
}
