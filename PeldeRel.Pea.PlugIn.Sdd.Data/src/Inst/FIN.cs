/*
 * Holds a finance office record with free text, a DUE flag, a hidden OFD reference, account fields
 * and hidden bank fields. The raw OFD and bank parts reach the property grid only through the
 * combined Ofd and Kreditinstitut texts. DUE turns its raw value into display text.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class FIN : INST
    {
        private string due;

        [XmlElement]
        public string WeitereInfo { get; set; }

        [XmlElement]
        public string DUE
        {
            // Unlike ZVK, BGS and VSW, this shows "Ja" for raw "0"; "1", null and every other
            // value show as empty text.
            get
            {
                if (this.due == "0")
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
                this.due = value == "Ja" ? "0" : value;
            }
        }

        #region Hidden Properties

        /// <summary>
        /// Hidden from the grid, but the value is still stored in INST through the base accessors.
        /// </summary>
        [Browsable(false)]
        public override string Titel
        {
            get
            {
                return base.Titel;
            }

            set
            {
                base.Titel = value;
            }
        }

        [XmlElement]
        [Browsable(false)]
        public string OFDNummer { get; set; }

        [XmlElement]
        [Browsable(false)]
        public string OFDNation { get; set; }

        [XmlElement]
        [Browsable(false)]
        public string OFDTitel { get; set; }

        [XmlElement]
        [Browsable(false)]
        public string OFDBezeichnung1 { get; set; }

        [XmlElement]
        [Browsable(false)]
        public string OFDBezeichnung2 { get; set; }

        /// <summary>
        /// Has no setter and no XmlElement attribute.
        /// </summary>
        public string Ofd
        {
            get
            {
                // Returns empty text when OFDNummer is null or empty; otherwise it joins number,
                // nation, title and both name lines.
                if (string.IsNullOrEmpty(this.OFDNummer))
                {
                    return string.Empty;
                }
                else
                {
                    // OFDNation is passed as it is, so a null nation prints nothing. Number "123",
                    // nation "DE", title "T" and no name lines give "123 DE / T" followed by two
                    // spaces.
                    return string.Format(
                        "{0} {1} / {2} {3} {4}",
                        this.OFDNummer,
                        this.OFDNation,
                        (string.IsNullOrEmpty(this.OFDTitel) ? string.Empty : this.OFDTitel),
                        (string.IsNullOrEmpty(this.OFDBezeichnung1) ? string.Empty : this.OFDBezeichnung1),
                        (string.IsNullOrEmpty(this.OFDBezeichnung2) ? string.Empty : this.OFDBezeichnung2));
                }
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
                // Empty whenever BankNation is null or empty, regardless of the other bank parts.
                if (string.IsNullOrEmpty(this.BankNation))
                {
                    return string.Empty;
                }
                else
                {
                    // Missing parts keep their separators. BLZ "1", nation "DE", BIC "X" and no
                    // name lines give "1 DE / X /" followed by four spaces.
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
