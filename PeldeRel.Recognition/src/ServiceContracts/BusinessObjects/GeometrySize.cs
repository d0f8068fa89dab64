/*
 * Size of a geometry as Width and Height integer child elements; a missing element leaves the
 * value at 0.
 */
namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, TypeName = "PeldeRel.Pea.Recognition.GeometrySize")]
    public class GeometrySize
    {
        private int widthField;

        private int heightField;

        /// <summary>
        /// A size of 0 by 0 is one condition Geometry.IsNull needs to call a geometry empty,
        /// together with location 0,0 and page 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }
    }
}
