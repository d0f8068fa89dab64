/*
 * Data contract that identifies a document to analyse by GUID, UNC path and user ID;
 * AnalyseInstruction carries it as MetaData.
 */
using System;
using System.Runtime.Serialization;
using Torderel.Framework.ServiceBus;

namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    [DataContract(Namespace = "http://xml.torderel.de/Framework/ServiceBus/Crosscut/Operations/V01")]
    public sealed class DocumentMetaData : BusinessObject
    {
        [DataMember]
        public Guid Guid { get; set; }

        [DataMember]
        public string UncPath { get; set; }
        [DataMember]
        public string UserId { get; set; }
    }
}
