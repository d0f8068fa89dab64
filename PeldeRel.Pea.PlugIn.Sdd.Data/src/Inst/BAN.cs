/*
 * Holds a bank record with its BIC as an XML attribute, display flags, a validity date, a
 * successor bank and an optional list of BAF branches. Flag getters turn raw values into display
 * text. The place shown comes from Bankort when it has text, and several raw fields are hidden
 * from the property grid.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Framework.Dataelements;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class BAN : INST
    {
        #region XML-Elements
        [XmlAttribute]
        public string Bic { get; set; }

        [XmlElement]
        public string DUE
        {
            // Shows "Ja" for raw "0", not "1"; null and any other value show as empty text.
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

        private string due;

        [XmlElement]
        [Browsable(false)]
        public string Bankort { get; set; }

        [XmlElement]
        [Browsable(false)]
        public string BtxBezeichnung { get; set; }

        [XmlElement]
        public string Bankfilialen
        {
            get
            {
                if (this.bankFil == "1")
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
                this.bankFil = value == "Ja" ? "1" : value;
                // Setting "1" replaces Filialen with a new list holding one empty BAF, discarding
                // any earlier list; other values leave Filialen unchanged.
                if (this.bankFil == "1")
                {
                    this.Filialen = new List<BAF>();
                    this.Filialen.Add(new BAF());
                }
            }
        }

        private string bankFil;

        [XmlElement]
        public string RzBankInfo
        {
            // Like DUE, this shows "Ja" for raw "0" and empty text otherwise, while the setter
            // keeps the raw value.
            get
            {
                if (this.rzBankInfo == "0")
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
                this.rzBankInfo = value;
            }
        }

        private string rzBankInfo;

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

        [XmlElement]
        public string NachfolgeBank { get; set; }
        #endregion

        #region hidden properties
        /// <summary>
        /// Hidden from the grid; the value still goes to INST.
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

        public override string AdresseOrt
        {
            get
            {
                // Bankort wins when it is non-null and non-empty; otherwise INST's AdresseOrt is
                // returned.
                if (this.Bankort != null && this.Bankort.Length > 0)
                {
                    return this.Bankort;
                }
                else
                {
                    return base.AdresseOrt;
                }
            }

            set
            {
                // Only the INST value is written, so while Bankort holds text a newly set place is
                // stored but not shown.
                base.AdresseOrt = value;
            }
        }

        [Browsable(false)]
        public override string AdressePLZ
        {
            get
            {
                return base.AdressePLZ;
            }

            set
            {
                base.AdressePLZ = value;
            }
        }

        public List<BAF> Filialen { get; set; }
        #endregion
    }
}
