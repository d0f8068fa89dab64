/*
 * Root of the analyser result XML. It holds a version attribute, Type, State and Error elements
 * with enum names, and an Items list in which each Item is an AnalyserDataItem.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.Recognition.AnalyserData")]
    [System.Xml.Serialization.XmlRootAttribute("AnalyserData")]
    public class AnalyserData
    {
        /// <summary>
        /// SerializeAnalyserData writes this as 3, whatever value the caller set.
        /// </summary>
        [XmlAttribute("version")]
        public int Version { get; set; }
        public Business.BusinessObjects.AnalyserDataType Type { get; set; }
        public Interfaces.DocumentState State { get; set; }
        public ErrorType Error { get; set; }

        [XmlArray("Items")]
        [XmlArrayItem("Item")]
        public List<AnalyserDataItem> Item { get; set; }
    }
}
