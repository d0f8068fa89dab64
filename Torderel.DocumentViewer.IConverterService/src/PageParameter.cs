/*
 * Which file a request is about and what type it is.
 */
using System.Runtime.Serialization;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.IConverterService
{
    [DataContract]
    public class PageParameter
    {
        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public FileType SourceFileType { get; set; }

        public override string ToString()
        {
            return $"{FileName} ({SourceFileType})";
        }
    }
}
