/*
 * Describes one page annotation in a form XmlSerializer writes as a frame element. Optional values
 * are nullable and paired with public ShouldSerialize methods; when such a method returns false,
 * the serializer leaves that element out. Properties without an XmlElement attribute are written
 * under their property name, for example Acl or Rotation. ToXmlDocument turns an instance into a
 * standalone XmlDocument that DocObject imports.
 */
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Serialization;

namespace PeldeRel.Migration.ExportDocuments
{
    [XmlRoot("frame", IsNullable = false)]
    [XmlSerializerAssembly]
    public sealed class XmlFrame
    {
        [XmlElement("type")]
        public FrameType FrameType { get; set; }

        public string Acl { get; set; }

        /// <summary>
        /// A whitespace-only ACL counts as absent, so no Acl element is written.
        /// </summary>
        public bool ShouldSerializeAcl()
        {
            return !string.IsNullOrWhiteSpace(Acl);
        }

        public bool? AsIcon { get; set; }

        public bool ShouldSerializeAsIcon()
        {
            return AsIcon.HasValue;
        }

        public int? Aspect { get; set; }

        public bool ShouldSerializeAspect()
        {
            return Aspect.HasValue;
        }

        public int? Color { get; set; }

        public bool ShouldSerializeColor()
        {
            return Color.HasValue;
        }

        [XmlElement("textcolor")]
        public int? TextColor { get; set; }

        public bool ShouldSerializeTextColor()
        {
            return TextColor.HasValue;
        }

        public int? Rotation { get; set; }

        public bool ShouldSerializeRotation()
        {
            return Rotation.HasValue;
        }

        public string Text { get; set; }

        [XmlElement("x")]
        public int? PositionX { get; set; }

        [XmlElement("y")]
        public int? PositionY { get; set; }

        [XmlElement("wx")]
        public int? WidthX { get; set; }

        [XmlElement("wy")]
        public int? WidthY { get; set; }

        [XmlElement("font")]
        public string Font { get; set; }

        /// <summary>
        /// These non-nullable values are always written; FrameReader stores a fallback when reading
        /// them fails.
        /// </summary>
        [XmlElement("textAlignment")]
        public int TextAlignment { get; set; }

        [XmlElement("textSize")]
        public int TextSize { get; set; }

        [XmlElement("bold")]
        public bool Bold { get; set; }

        [XmlElement("italic")]
        public bool Italic { get; set; }

        [XmlElement("underline")]
        public bool Underline { get; set; }

        [XmlElement("stamp")]
        public XmlStamp Stamp { get; set; }

        [XmlElement("creatorFullname")]
        public string CreatorFullname { get; set; }

        [XmlElement("modifierFullname")]
        public string ModifierFullname { get; set; }

        [XmlElement("createdDate")]
        public string CreatedDate { get; set; }

        [XmlElement("lastModifiedDate")]
        public string LastModifiedDate { get; set; }

        [XmlElement("smartLinks")]
        public Collection<XmlLink> SmartLinks { get; set; }

        /// <summary>
        /// A new XmlSerializer writes the frame into an empty document through a navigator writer.
        /// The frame element is complete only once the using block has disposed the writer.
        /// </summary>
        internal XmlDocument ToXmlDocument()
        {
            var xmlDoc = new XmlDocument();

            using (XmlWriter writer = xmlDoc.CreateNavigator().AppendChild())
            {
                var serializer = new XmlSerializer(typeof(XmlFrame));
                serializer.Serialize(writer, this);
            }

            return xmlDoc;
        }
    }
}
