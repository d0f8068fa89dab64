/*
 * Holds the stamp details nested in a frame's stamp element: flags read from the stamp, its text,
 * the path of the image saved to disk, its name, and whether it is not one of the standard images.
 */
using System.Xml.Serialization;

namespace PeldeRel.Migration.ExportDocuments
{
    [XmlSerializerAssembly]
    public sealed class XmlStamp
    {
        [XmlElement("copy")]
        public bool Copy { get; set; }

        [XmlElement("image")]
        public string Image { get; set; }

        [XmlElement("keepAspect")]
        public bool KeepAspect { get; set; }

        [XmlElement("scale")]
        public bool Scale { get; set; }

        [XmlElement("signed")]
        public bool Signed { get; set; }

        [XmlElement("stampText")]
        public string StampText { get; set; }

        [XmlElement("active")]
        public bool Active { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }
    }
}
