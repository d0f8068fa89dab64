/*
 * Holds one branch entry of a BAN record, with its own routing code, BIC and nation. The postal
 * code and installation flag are overridden only to hide them from the property grid, and their
 * values still pass straight to INST. RZ always reads as empty text.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class BAF : INST
    {
        #region hidden properties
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

        [Browsable(false)]
        public override string KennzeichenAnlage
        {
            get
            {
                return base.KennzeichenAnlage;
            }

            set
            {
                base.KennzeichenAnlage = value;
            }
        }

        public override string RZ
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion

        [XmlElement]
        public string Bankleitzahl { get; set; }

        [XmlElement]
        public string BIC { get; set; }

        [XmlElement]
        public string BankNation { get; set; }
    }
}
