/*
 * Holds an institution record with a DUE employer number, two flags, a validity date, a successor
 * reference and an optional list of BGN branches. Flag getters turn raw values into display text,
 * and setting Niederlassung to "1" seeds the branch list.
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
    public class BGS : INST
    {
        #region Properties
        [XmlElement]
        public string BetriebsnummerDue { get; set; }

        [XmlElement]
        public string DUE
        {
            // Shows "Ja" only for raw "1"; null and any other value show as empty text.
            get
            {
                if (this.due == "1")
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
                this.due = value == "Ja" ? "1" : value;
            }
        }

        private string due;

        [XmlElement]
        public string Niederlassung
        {
            get
            {
                if (this.niederlassung == "1")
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
                this.niederlassung = value == "Ja" ? "1" : value;
                // Setting "1" replaces Niederlassungen with a new list holding one empty BGN, so a
                // list assigned earlier is lost; other values keep the current list.
                if (this.niederlassung == "1")
                {
                    this.Niederlassungen = new List<BGN>();
                    this.Niederlassungen.Add(new BGN());
                }
            }
        }

        private string niederlassung;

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
        public string Nachfolge
        {
            get
            {
                return this.nachfolge;
            }

            set
            {
                this.nachfolge = value;
            }
        }

        private string nachfolge;

        #region hidden properties
        /// <summary>
        /// Hidden from the grid; the value is still kept in INST through the base accessors.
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
        #endregion

        public List<BGN> Niederlassungen { get; set; }
        #endregion
    }
}
