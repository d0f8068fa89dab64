/*
 * Marks where a value was found in the document: key, value, page, location, size, a confidence
 * string and a numeric quality. It also offers a check for an empty position.
 */
namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, TypeName="PeldeRel.Pea.Recognition.Geometry")]
	public class Geometry {

		private string keyField;

		private string valueField;

		private int pageField;

		private GeometryLocation locationField;

		private GeometrySize sizeField;

		private string confidenceField;

		private double qualityField;

		[System.Xml.Serialization.XmlAttributeAttribute("key")]
		public string Key {
			get {
				return this.keyField;
			}
			set {
				this.keyField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute()]
		public string Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
			}
		}

		/// <summary>
		/// Page is 0 when the element is missing, and IsNull counts page 0 as part of an empty
		/// geometry.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute()]
		public int Page {
			get {
				return this.pageField;
			}
			set {
				this.pageField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute()]
		public GeometryLocation Location {
			get {
				return this.locationField;
			}
			set {
				this.locationField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute()]
		public GeometrySize Size {
			get {
				return this.sizeField;
			}
			set {
				this.sizeField = value;
			}
		}

        /// <summary>
        /// Confidence is kept as text while Quality is a double; each XML element name matches its
        /// property name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Confidence
        {
            get
            {
                return this.confidenceField;
            }
            set
            {
                this.confidenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double Quality
        {
            get
            {
                return this.qualityField;
            }
            set
            {
                this.qualityField = value;
            }
        }

        /// <summary>
        /// Reports whether the geometry holds no usable position.
        /// </summary>
        public bool IsNull()
		{
			// A missing Location or Size counts as empty, and this check also keeps the next one
			// from dereferencing null.
			if (Location == null || Size == null)
			{
				return true;
			}

			// All five numbers must be zero. X 0, Y 0 and size 0 by 0 on page 0 is empty, while
			// the same box on page 1 is not.
			if (Location.X == 0 && Location.Y == 0 && Size.Height == 0 && Size.Width == 0 && Page == 0)
			{
				return true;
			}

			return false;
		}
    }
    
}
