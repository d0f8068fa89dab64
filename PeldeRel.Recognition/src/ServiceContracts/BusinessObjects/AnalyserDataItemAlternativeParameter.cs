/*
 * One named parameter of an alternative, written as a Parameter element whose key attribute names
 * it and whose text content is the value.
 */
using System.Xml.Serialization;

namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, TypeName = "PeldeRel.Pea.Recognition.AnalyserDataItemAlternativeParameter")]
    public class AnalyserDataItemAlternativeParameter
    {
        private string keyField;

        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute("key")]
        public string Key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }

        /// <summary>
        /// XmlText makes the value the element's own content rather than a child element, so the
        /// value has no element name of its own.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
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
    }
}
