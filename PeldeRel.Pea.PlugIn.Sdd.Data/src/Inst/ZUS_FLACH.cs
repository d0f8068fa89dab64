/*
 * Holds one street with up to five fixed slots. Each slot has a house-number marker, a from-to
 * house number range, and the court number and nation for that range. Where ZUS carries one range
 * per record, all ranges of a street sit in one record here. Every field is plain text serialized
 * as an element, and unused slots simply stay null.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class ZUS_FLACH
    {
        [XmlElement]
        public virtual string Strasse { get; set; }

        [XmlElement]
        public virtual string Hausnummermerkmal_1 { get; set; }

        [XmlElement]
        public virtual string HausnummerVon_1 { get; set; }

        [XmlElement]
        public virtual string HausnummerBis_1 { get; set; }

        /// <summary>
        /// The court fields of a slot have no underscore before the digit, unlike the house number
        /// fields of the same slot.
        /// </summary>
        [XmlElement]
        public virtual string GerichtNummer1 { get; set; }

        [XmlElement]
        public virtual string GerichtNation1 { get; set; }

        [XmlElement]
        public virtual string Hausnummermerkmal_2 { get; set; }

        [XmlElement]
        public virtual string HausnummerVon_2 { get; set; }

        [XmlElement]
        public virtual string HausnummerBis_2 { get; set; }

        [XmlElement]
        public virtual string GerichtNummer2 { get; set; }

        [XmlElement]
        public virtual string GerichtNation2 { get; set; }

        [XmlElement]
        public virtual string Hausnummermerkmal_3 { get; set; }

        [XmlElement]
        public virtual string HausnummerVon_3 { get; set; }

        [XmlElement]
        public virtual string HausnummerBis_3 { get; set; }

        [XmlElement]
        public virtual string GerichtNummer3 { get; set; }

        [XmlElement]
        public virtual string GerichtNation3 { get; set; }

        [XmlElement]
        public virtual string Hausnummermerkmal_4 { get; set; }

        [XmlElement]
        public virtual string HausnummerVon_4 { get; set; }

        [XmlElement]
        public virtual string HausnummerBis_4 { get; set; }

        [XmlElement]
        public virtual string GerichtNummer4 { get; set; }

        [XmlElement]
        public virtual string GerichtNation4 { get; set; }

        /// <summary>
        /// Slot 5 is the last; a street with more ranges has no further fields here.
        /// </summary>
        [XmlElement]
        public virtual string Hausnummermerkmal_5 { get; set; }

        [XmlElement]
        public virtual string HausnummerVon_5 { get; set; }

        [XmlElement]
        public virtual string HausnummerBis_5 { get; set; }

        [XmlElement]
        public virtual string GerichtNummer5 { get; set; }

        [XmlElement]
        public virtual string GerichtNation5 { get; set; }
    }
}
