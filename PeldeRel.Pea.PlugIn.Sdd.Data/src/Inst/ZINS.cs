/*
 * Holds an interest rate and the date it applies from; the rate itself stays raw text.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlSerializerAssembly]
    [XmlType]
    public class ZINS
    {
        [XmlElement]
        public virtual string GueltigAb
        {
            get
            {
                return this.gueltigAb;
            }

            set
            {
                // See InstitutionenBrowseData.ValidityDate.
                this.gueltigAb = InstitutionenBrowseData.ValidityDate(value);
            }
        }
        private string gueltigAb;

        [XmlElement]
        public virtual string Zinssatz { get; set; }
    }
}
