/*
 * A rendered page: the image bytes, the image's size and the PDF annotations found on the page.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;

namespace Torderel.DocumentViewer.IConverterService
{
    [DataContract]
    public class ConvertedPage
    {
        [DataMember]
        public byte[] JpegBytes { get; set; }

        [DataMember]
        public Size OriginalImageSize { get; set; }

        [DataMember]
        public IEnumerable<PdfAnnotation> PdfAnnotations { get; set; }
    }
}
