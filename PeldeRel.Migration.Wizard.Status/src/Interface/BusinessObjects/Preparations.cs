/*
 * Preparation section of the status report: data quality, inspections, area mapping, access
 * protection and hints, each with an explicit XML element name. XmlInclude on InspectionDiskSpace
 * lets the serializer write that subtype when it appears in the Inspections list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    [XmlInclude(typeof(InspectionDiskSpace))]
    public class Preparations
    {
        [XmlElement("DataQuality")]
        public DataQualityStatistic DataQualityStatistic { get; set; }

        [XmlArray("Inspections")]
        [XmlArrayItem("Inspection")]
        public List<Inspection> Inspections { get; set; }

        public RemoteAreaMappingConfiguration AreaMappingConfiguration { get; set; }

        [XmlElement("AccessProtections")]
        public AccessProtection AccessProtectionStatistics { get; set; }

        [XmlArray("Hints")]
        [XmlArrayItem("Hint")]
        public List<Confirmation> Hints { get; set; }
    }
}
