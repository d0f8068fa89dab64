/*
 * Holds an institution record with an attribute-borne number, account fields and hidden bank
 * fields. The bank fields reach the property grid only through the combined Kreditinstitut text.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class LVB : INST
    {
        #region Properties
        private string nr;

        /// <summary>
        /// Read from an XML attribute rather than a child element and kept unchanged.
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
                // With no nation the whole text is empty, whatever the other parts hold.
                if (string.IsNullOrEmpty(this.BankNation))
                {
                    return string.Empty;
                }
                else
                {
                    // BLZ, nation, BIC and four name lines are joined, and empty parts keep their
                    // spaces and slashes. An entry with only nation "DE" yields " DE /  /"
                    // followed by four spaces.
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
