/*
 * Holds an institution record with a DUE employer number and a DUE flag. Titel is hidden from the
 * property grid but still stored in INST.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class VSW : INST
    {
        [XmlElement]
        public string BetriebsnummerDue { get; set; }

        [XmlElement]
        public string DUE
        {
            // The setter keeps the raw value, reading a stored "Ja" back as "1"; the getter shows "Ja" only for "1", and null or any
            // other value shows as empty text.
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

        #region Hidden Properties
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
    }
}
