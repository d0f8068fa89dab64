/*
 * All attachments of a container document, or the error that stopped the extraction.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Torderel.DocumentViewer.IConverterService
{
    [DataContract]
    public class ExtractAttachmentsResult
    {
        [DataMember]
        public IEnumerable<AttachmentResult> Result { get; set; }

        [DataMember]
        public string Error { get; set; }

        public bool HasResult => Result != null && Error == null;
    }
}
