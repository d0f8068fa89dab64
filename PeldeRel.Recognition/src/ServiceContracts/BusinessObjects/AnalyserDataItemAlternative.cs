/*
 * One candidate value for an analyser item. It holds an optional warning, two preassignment flags,
 * and lists of geometries and keyed parameters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, TypeName = "PeldeRel.Pea.Recognition.AnalyserDataItemAlternative")]
    public class AnalyserDataItemAlternative
    {
        private List<AnalyserDataItemAlternativeParameter> parametersField;

        private List<Geometry> geometriesField;

        private string valueField;

        private string warningField;

        private bool preassignBecauseOfDocumentTypeField;

        /// <summary>
        /// Starts as true to match the DefaultValue(true) on Preassign. XmlSerializer leaves out a
        /// value equal to that default and keeps this initial value when the element is missing, so
        /// the two must agree.
        /// </summary>
        private bool preassignField = true;

        [System.Xml.Serialization.XmlElementAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string Warning
        {
            get
            {
                return this.warningField;
            }
            set
            {
                this.warningField = value;
            }
        }
        /// <summary>
        /// Example: if the field started false while DefaultValue stayed true, a true value would
        /// be left out on write and read back as false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        [DefaultValue(true)]
        public bool Preassign
        {
            get
            {
                return this.preassignField;
            }
            set
            {
                this.preassignField = value;
            }
        }

        /// <summary>
        /// Written only when true, because false equals the default and the field also starts
        /// false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        [DefaultValue(false)]
        public bool PreassignBecauseOfDocumentType
        {
            get
            {
                return this.preassignBecauseOfDocumentTypeField;
            }
            set
            {
                this.preassignBecauseOfDocumentTypeField = value;
            }
        }

        /// <summary>
        /// With IsNullable false, a null list writes no Geometries element at all rather than a nil
        /// marker.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Geometry", IsNullable = false)]
        public List<Geometry> Geometries
        {
            get
            {
                return this.geometriesField;
            }
            set
            {
                this.geometriesField = value;
            }
        }

        /// <summary>
        /// Each Parameter element holds its key as an attribute and its value as element text.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Parameter", IsNullable = false)]
        public List<AnalyserDataItemAlternativeParameter> Parameters
        {
            get
            {
                return this.parametersField;
            }
            set
            {
                this.parametersField = value;
            }
        }
    }
}
