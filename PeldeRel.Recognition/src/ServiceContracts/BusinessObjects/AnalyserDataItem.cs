/*
 * One entry of the analyser result, named by a key attribute and holding the alternative values
 * found for it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, TypeName="PeldeRel.Pea.Recognition.AnalyserDataItem")]
	public class AnalyserDataItem {

		private List<AnalyserDataItemAlternative> alternativeField;

		private string keyField;

        /// <summary>
        /// Written as an Alternatives element with one Alternative child for each list entry.
        /// </summary>
        [XmlArray("Alternatives")]
        [XmlArrayItem("Alternative")]
        public List<AnalyserDataItemAlternative> Alternative
        {
            get
            {
                return this.alternativeField;
            }
            set
            {
                this.alternativeField = value;
            }
        }

		/// <summary>
		/// Stored as the key attribute on the Item element rather than as a child element.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("key")]
		public string Key {
			get {
				return this.keyField;
			}
			set {
				this.keyField = value;
			}
		}
	}
}
