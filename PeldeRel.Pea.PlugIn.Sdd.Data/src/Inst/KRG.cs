/*
 * Holds one branch entry of a KRK record, with an employer number and nation. Titel is redeclared
 * as an auto-property, so its value lives here and not in INST. The postal code and installation
 * flag are hidden from the grid but still pass through to INST, and RZ always reads as empty text.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class KRG : INST
    {
        #region hidden properties
        public override string Titel { get; set; }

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
        public string Betriebsnummer { get; set; }

        [XmlElement]
        public string KrankenkasseNation { get; set; }
    }
}
