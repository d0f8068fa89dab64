/*
 * Holds one institution record with a branch flag, a validity date, account fields and hidden bank
 * fields. The serializer's setters normalise the raw flag and date text as each value arrives. The
 * hidden bank parts are joined into one Kreditinstitut line for the property grid.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class KRK : INST
    {
        #region Properties
        private string nr;

        /// <summary>
        /// Read from an XML attribute rather than a child element; the value is stored and returned
        /// unchanged.
        /// </summary>
        [XmlAttribute]
        public override string Nr
        {
            get
            {
                return this.nr;
            }

            set
            {
                this.nr = value;
            }
        }

        public override string Titel { get; set; }

        /// <summary>
        /// Shows "Ja" only when the raw flag is exactly "1"; null and every other value show as
        /// empty text.
        /// </summary>
        [XmlElement]
        public string Geschaeftstellen
        {
            get
            {
                if (this.geschaeftsstellen == "1")
                {
                    return "Ja";
                }
                else
                {
                    return string.Empty;
                }
            }

            set
            {
                this.geschaeftsstellen = value == "Ja" ? "1" : value;
                // Setting "1" replaces Filialen with a new list holding one empty KRG, so any list
                // assigned earlier is dropped; other values leave Filialen as it is.
                if (this.geschaeftsstellen == "1")
                {
                    this.Filialen = new List<KRG>();
                    this.Filialen.Add(new KRG());
                }
            }
        }

        private string geschaeftsstellen;

        [XmlElement]
        public string GueltigBis
        {
            get
            {
                return this.gueltigBis;
            }

            set
            {
                // See InstitutionenBrowseData.ValidityDate.
                this.gueltigBis = InstitutionenBrowseData.ValidityDate(value);
            }
        }

        private string gueltigBis;

        public List<KRG> Filialen { get; set; }

        [XmlElement]
        public string Kontonummer { get; set; }

        [XmlElement]
        public string IBAN { get; set; }

        [XmlElement]
        [Browsable(false)]
        public string BankBLZ { get; set; }

        [XmlElement]
        [Browsable(false)]
        public string BankBIC { get; set; }

        [XmlElement]
        [Browsable(false)]
        public string BankNation { get; set; }

        [XmlElement]
        [Browsable(false)]
        public string BankBezeichnung1 { get; set; }

        [XmlElement]
        [Browsable(false)]
        public string BankBezeichnung2 { get; set; }

        [XmlElement]
        [Browsable(false)]
        public string BankBezeichnung3 { get; set; }

        [XmlElement]
        [Browsable(false)]
        public string BankBezeichnung4 { get; set; }

        [XmlElement]
        public string Kreditinstitut
        {
            get
            {
                // The result is empty whenever BankNation is null or empty, even if the other bank
                // fields hold text.
                if (string.IsNullOrEmpty(this.BankNation))
                {
                    return string.Empty;
                }
                else
                {
                    // Missing parts print as nothing but keep their separators. For example, BLZ
                    // "12345678", nation "DE", no BIC and only Bezeichnung1 "Bank" give "12345678
                    // DE /  / Bank" followed by three spaces.
                    return string.Format(
                        "{0} {1} / {2} / {3} {4} {5} {6}",
                        (string.IsNullOrEmpty(this.BankBLZ) ? string.Empty : this.BankBLZ),
                        this.BankNation,
                        (string.IsNullOrEmpty(this.BankBIC) ? string.Empty : this.BankBIC),
                        (string.IsNullOrEmpty(this.BankBezeichnung1) ? string.Empty : this.BankBezeichnung1),
                        (string.IsNullOrEmpty(this.BankBezeichnung2) ? string.Empty : this.BankBezeichnung2),
                        (string.IsNullOrEmpty(this.BankBezeichnung3) ? string.Empty : this.BankBezeichnung3),
                        (string.IsNullOrEmpty(this.BankBezeichnung4) ? string.Empty : this.BankBezeichnung4));
                }
            }
        }
        #endregion
    }
}
