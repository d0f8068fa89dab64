/*
 * Request to analyse one document, carrying its metadata, a priority and two operations, one for
 * asynchronous and one for synchronous processing.
 */
using System.Runtime.Serialization;
using Torderel.Framework.ServiceBus;

namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    [DataContract(Namespace = "http://xml.torderel.de/Framework/ServiceBus/Crosscut/Operations/V01")]
    public sealed class AnalyseInstruction : BusinessObject
    {
        private const short MinPriority = 100;

        [DataMember]
        public short Priority { get; set; }
        [DataMember]
        public DocumentMetaData MetaData { get; set; }
        [DataMember]
        public DdaOperation AsyncOperation { get; set; }
        [DataMember]
        public DdaOperation SyncOperation { get; set; }

        /// <summary>
        /// DataContractSerializer does not run this constructor, so the 100 applies only to objects
        /// built in code; received objects take the Priority that was sent.
        /// </summary>
        public AnalyseInstruction()
        {
            Priority = MinPriority;
        }

        public override string ToString() => $"GUID: {MetaData?.Guid}, UNC: {MetaData?.UncPath}, UserId: {MetaData?.UserId}, Priority: {Priority}";
    }
}
