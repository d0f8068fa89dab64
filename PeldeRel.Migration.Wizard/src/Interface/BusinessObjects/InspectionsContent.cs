/*
 * Maps the inspections XML file, whose root InspectionsContent holds an Inspections array. The
 * element name of each item selects its type: Inspection gives InspectionItem, InspectionDiskSpace
 * gives InspectionDiskSpaceItem and InspectionDataPath gives InspectionDataPathItem. Writing uses
 * the name that matches each object's type.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    [Serializable]
    [XmlRoot("InspectionsContent")]
    [XmlSerializerAssembly]
    public class InspectionsContent
    {
        /// <summary>
        /// list of Inspection for migration
        /// </summary>
        [XmlArray("Inspections")]
        [XmlArrayItem("Inspection")]
        [XmlArrayItem("InspectionDiskSpace", typeof(InspectionDiskSpaceItem))]
        [XmlArrayItem("InspectionDataPath", typeof(InspectionDataPathItem))]
        public Collection<InspectionItem> Inspections
        {
            // The collection is created empty on first read, so a file without the array still
            // yields an empty collection.
            get => _inspections ?? (_inspections = new Collection<InspectionItem>());
            set => _inspections = value;
        }

        private Collection<InspectionItem> _inspections;
    }
}
