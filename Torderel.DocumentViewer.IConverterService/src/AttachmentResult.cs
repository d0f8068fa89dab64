/*
 * One attachment, or the error met while reading it.
 */
using System.Runtime.Serialization;

namespace Torderel.DocumentViewer.IConverterService
{
    [DataContract]
    public class AttachmentResult
    {
        [DataMember]
        public Attachment Result { get; set; }

        [DataMember]
        public string Error { get; set; }

        public bool HasResult => Result != null && Error == null;
    }
}
