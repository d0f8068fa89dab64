/*
 * Holds the migration section of the XML status report: the state and both configuration flags as
 * strings, the start confirmation, the migration actions and the progress statistic. Because of
 * XmlArray and XmlArrayItem, the actions are written as one MigrationActions element that holds a
 * MigrationAction element for each action.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class Migration
    {
        [XmlElement]
        public string MigrationState { get; set; }

        [XmlElement]
        public string IsTimeConfigurationActive { get; set; }

        [XmlElement]
        public string IsWindowsServiceConfigurationActive { get; set; }

        [XmlElement]
        public Confirmation StartInformation { get; set; }

        [XmlArray("MigrationActions")]
        [XmlArrayItem("MigrationAction")]
        public List<MigrationAction> MigrationActions { get; set; }

        [XmlElement]
        public MigrationStatistic MigrationStatistic { get; set; }
    }
}
