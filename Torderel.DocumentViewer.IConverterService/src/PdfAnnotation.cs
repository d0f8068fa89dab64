/*
 * A PDF comment found on a page: its text, author, position relative to the page and colour.
 */
using System.Runtime.Serialization;
using System.Windows;

namespace Torderel.DocumentViewer.IConverterService
{
    [DataContract]
    public class PdfAnnotation
    {
        [DataMember]
        public string Content { get; set; }

        [DataMember]
        public string Author { get; set; }

        [DataMember]
        public Rect Position { get; set; }

        [DataMember]
        public int ArgbColor { get; set; }
    }
}
