/*
 * Setting entry in which only the two configuration flags are serialized; Key, DisplayName and
 * Value are marked XmlIgnore and never reach the XML.
 */
using System.Xml.Serialization;

namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class Setting
    {
        public string IsTimeConfigurationActive { get; set; }

        public string IsWindowsServiceConfigurationActive { get; set; }

        [XmlIgnore]
        public string Key { get; set; }

        [XmlIgnore]
        public string DisplayName { get; set; }

        [XmlIgnore]
        public string Value { get; set; }
    }
}
