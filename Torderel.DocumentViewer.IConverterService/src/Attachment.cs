/*
 * A file found inside a container document (e-mail, PDF, XML invoice).
 */
using System;
using System.Runtime.Serialization;

namespace Torderel.DocumentViewer.IConverterService
{
    [DataContract]
    public class Attachment
    {
        [DataMember]
        public string Filename { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public byte[] FileContent { get; set; }

        [DataMember]
        public bool IsZugferd { get; set; }

        [DataMember]
        public DateTime ModificationDate { get; set; }
    }
}
