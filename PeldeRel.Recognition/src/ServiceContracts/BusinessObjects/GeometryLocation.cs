/*
 * Position of a geometry as X and Y integers, each in its own child element; a missing element
 * leaves the coordinate at 0.
 */
namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, TypeName = "PeldeRel.Pea.Recognition.GeometryLocation")]
    public class GeometryLocation
    {
        private int xField;

        private int yField;

        /// <summary>
        /// Geometry.IsNull treats X and Y both 0, together with a zero size and page 0, as no
        /// position.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int X
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int Y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }
    }
}
