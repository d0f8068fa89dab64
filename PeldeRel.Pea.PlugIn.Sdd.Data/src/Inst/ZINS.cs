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
                // Throws for null, empty or unparsable text; a time part is dropped and the date
                // is kept in the current culture's short format.
                DateTime tmpDate = DateTime.Parse(value);
                this.gueltigAb = tmpDate.ToShortDateString();
            }
        }
        private string gueltigAb;

        [XmlElement]
        public virtual string Zinssatz { get; set; }
    }
}
