/*
 * Links a street, with a house number, a house number range and a marker, to one court given by
 * number and nation. ZUO keeps these entries in its per-street list.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class ZUS
    {
        [XmlElement]
        public virtual string Strasse { get; set; }

        [XmlElement]
        public virtual string Hausnummer { get; set; }

        [XmlElement]
        public virtual string HausnummerVon { get; set; }

        [XmlElement]
        public virtual string HausnummerBis { get; set; }

        [XmlElement]
        public virtual string Hausnummermerkmal { get; set; }

        [XmlElement]
        public virtual string GerichtNummer { get; set; }

        [XmlElement]
        public virtual string GerichtNation { get; set; }
    }
}
