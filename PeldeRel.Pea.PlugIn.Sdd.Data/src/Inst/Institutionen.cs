/*
 * Defines plain XML-serializable records for the institution directory. COUNT carries four string
 * counters, and KURZINFO reuses them unchanged. INST holds one institution's identity, name parts,
 * address and contact fields as raw strings. It adds get-only properties that derive display
 * values from those fields. XmlSerializer skips these get-only properties, so they never
 * round-trip. The raw parts they draw on are marked Browsable(false), which leaves the derived
 * values to stand in for them in property listings.
 */
using PeldeRel.Pea.PlugIn.Sdd.Interface;
using System.Globalization;
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class COUNT
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string Art { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string Torderel { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string Individuell { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string Geloescht { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class KURZINFO : COUNT
    {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class INST
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public virtual string Nr { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Torderel.Framework.Dataelements.DataelementAttribute(2119, "Torderel.Inst.Intern.Contract.V1_0")]
        public virtual string Nation { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string Titel { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.ComponentModel.Browsable(false)]
        public string Bezeichnung1 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.ComponentModel.Browsable(false)]
        public string Bezeichnung2 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.ComponentModel.Browsable(false)]
        public string Bezeichnung3 { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.ComponentModel.Browsable(false)]
        public string Bezeichnung4 { get; set; }

        /// <remarks/>
        public virtual string Bezeichnung
        {
            get
            {
                // Always joins the four name parts with single spaces and never trims, and null
                // parts format as empty text. For example, Bezeichnung1 "Finanzamt" with the other
                // three null yields "Finanzamt" followed by three trailing spaces. Callers that
                // compare or display this value may need to trim it themselves.
                return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", Bezeichnung1, Bezeichnung2, Bezeichnung3, Bezeichnung4);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string AdressePLZ { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string AdresseOrt { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual string AdressePostfach { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual string AdresseStrasse { get; set; }

        /// <remarks/>
        public virtual string StrassePostfach
        {
            get
            {
                // AdresseArt chooses which stored address line to expose. The comparison is exact
                // and case-sensitive, so "str" or "Pf" falls through to the default.
                switch (this.AdresseArt)
                {
                    // With the "STR" code, the street is returned even when AdressePostfach is
                    // also filled.
                    case @"STR":
                        return this.AdresseStrasse;
                    // With the "PF" code, the post-office box is returned and any stored street is
                    // ignored.
                    case @"PF":
                        return this.AdressePostfach;
                    // Any other code, including a null AdresseArt, yields an empty string rather
                    // than null, so display bindings always get text.
                    default:
                        return string.Empty;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string AdresseArt { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string TelefonNummer { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string TelefonBemerkung { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string TelefaxNummer { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string TelefaxBemerkung { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string EMailAdresse { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string EMailBemerkung { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.ComponentModel.Browsable(false)]
        public string KennzeichenPflege { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.ComponentModel.Browsable(false)]
        public string Aenderungsdatum { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        [System.ComponentModel.Browsable(false)]
        public string Loeschkennzeichen { get; set; }

        /// <remarks/>
        public virtual string RZ
        {
            get
            {
                // The result starts as empty text, so an unflagged entry shows a blank rather than
                // null.
                var returnValue = "";
                // Only the exact string "1" counts as set; "01", " 1", "0" and null all leave the
                // result empty.
                if (KennzeichenPflege == "1")
                    returnValue = "Ja";

                return returnValue;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public virtual string KennzeichenAnlage { get; set; }

        /// <remarks/>
        public virtual string Filler
        {
            get
            {
                // Always returns an empty string regardless of the entry's data. Because the
                // property is get-only, it is never written to or read from XML.
                return string.Empty;
            }
        }
    }
}
