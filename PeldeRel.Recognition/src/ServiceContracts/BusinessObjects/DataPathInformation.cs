/*
 * Data contract that names a database connection: the connection key, database file, user and
 * application, all sent with the message.
 */
using System.Runtime.Serialization;
using Torderel.Framework.ServiceBus;

namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    [DataContract(Namespace = "http://xml.torderel.de/Framework/ServiceBus/Crosscut/Operations/V01")]
    public sealed class DataPathInformation : BusinessObject
    {
        [DataMember]
        public string ConnectionKey { get; set; }
        [DataMember]
        public string DatabaseFilename { get; set; }
        [DataMember]
        public string User { get; set; }
        [DataMember]
        public string ApplicationName { get; set; }

        /// <summary>
        /// Joins all four values into one line, e.g. "Key: k, DB: f, User: u, Application: a".
        /// </summary>
        public override string ToString() => $"Key: {ConnectionKey}, DB: {DatabaseFilename}, User: {User}, Application: {ApplicationName}";
    }
}
