/*
 * Holds one log entry as plain text: id, timestamp, workstation, program version, a description,
 * an institution type, info, origin and two numbers. No value is parsed or checked, so the
 * timestamp stays exactly as read.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class LOGGING
    {
        [XmlElement]
        public virtual string Id { get; set; }

        [XmlElement]
        public virtual string Timestamp { get; set; }

        [XmlElement]
        public virtual string Workstation { get; set; }

        [XmlElement]
        public virtual string ProgVersion { get; set; }

        [XmlElement]
        public virtual string Bezeichnung { get; set; }

        [XmlElement]
        public virtual string Institutionsart { get; set; }

        [XmlElement]
        public virtual string Info { get; set; }

        [XmlElement]
        public virtual string Herkunft { get; set; }

        [XmlElement]
        public virtual string Nummer { get; set; }

        [XmlElement]
        public virtual string Hauptnummer { get; set; }
    }
}
