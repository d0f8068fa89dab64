/*
 * Access protection section: hint confirmations plus per-category ACL counts, each written as an
 * XML list. The statistics list uses the singular element name.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class AccessProtection
    {
        [XmlArray("AccessProtectionHints")]
        public List<Confirmation> AccessProtectionHints { get; set; }

        [XmlArray("AccessProtectionStatistic")]
        public List<AccessProtectionStatistic> AccessProtectionStatistics { get; set; }
    }
}
