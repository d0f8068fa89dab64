/*
 * Holds an interest rate and the date it applies from; the rate itself stays raw text.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
    using System;
    using System.Globalization;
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
                // As in KRK, an empty element stays empty. Otherwise the date is read and kept in the
                // German short date pattern, so text written under one culture reads the same under
                // another; unparsable text throws.
                if (string.IsNullOrEmpty(value))
                {
                    this.gueltigAb = value;
                    return;
                }

                CultureInfo german = CultureInfo.GetCultureInfo("de-DE");
                DateTime tmpDate = DateTime.Parse(value, german);
                this.gueltigAb = tmpDate.ToString("d", german);
            }
        }
        private string gueltigAb;

        [XmlElement]
        public virtual string Zinssatz { get; set; }
    }
}
