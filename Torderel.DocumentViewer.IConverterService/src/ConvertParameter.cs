/*
 * One page to render: the file, the 1-based page number, resolution, target format and quality,
 * the requested size and the optimisation filters from the viewer's configuration.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Utils.Configuration;

namespace Torderel.DocumentViewer.IConverterService
{
    /// <summary>
    /// Optimizations holds its values as object, and the data contract serializer only accepts
    /// runtime types it knows for such values, so the KnownType entry adds
    /// ConfigurationSubOptionKeys to that set.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ConfigurationSubOptionKeys))]
    public class ConvertParameter
    {
        [DataMember]
        public PageParameter PageParameter { get; set; }

        [DataMember]
        public int PageNumber { get; set; }

        [DataMember]
        public int Dpi { get; set; }

        [DataMember]
        public int JpegQuality { get; set; }

        [DataMember]
        public FileType TargetType { get; set; }

        [DataMember]
        public FileType PdfTargetType { get; set; }

        [DataMember]
        public TiffConversionMethod TiffConversionMethod { get; set; }

        [DataMember]
        public IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, object>> Optimizations { get; set; }

        [DataMember]
        public double? QualityFactorForScaling { get; set; }

        [DataMember]
        public Size RequestedSize { get; set; }

        /// <summary>
        /// PageParameter supplies its own text, so page 3 of C:\a.pdf as Pdf at 150 dpi to Jpeg
        /// reads "page 3 of C:\a.pdf (Pdf) at 150 dpi as Jpeg"; a null PageParameter leaves an
        /// empty gap.
        /// </summary>
        public override string ToString()
        {
            return $"page {PageNumber} of {PageParameter} at {Dpi} dpi as {TargetType}";
        }
    }
}
