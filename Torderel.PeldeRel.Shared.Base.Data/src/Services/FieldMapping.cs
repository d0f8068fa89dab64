/*
 * Holds one table-to-column mapping setting loaded by XmlSerializer. Each property binds to a
 * child element of the same name, and an element missing from the XML leaves that property null.
 */
using System.Xml.Serialization;

namespace Torderel.PeldeRel.Shared.Base.Data.Services
{
    /// <summary>
    /// Has only the implicit public parameterless constructor, which XmlSerializer requires to
    /// create instances.
    /// </summary>
    public sealed class FieldMapping
    {
        // master table letzter Table in der Hierarchie - wo wir den Master suchen
        [XmlElement("MasterTable")]
        public string MasterTable { get; set; }

        //Spalte nach der wir im Master suchen
        [XmlElement("MasterColumn")]
        public string MasterColumn { get; set; }

        //related table erster Table in der hierarchie
        [XmlElement("RelatedTable")]
        public string RelatedTable { get; set; }

        //Column mit der wir weitersuchen
        [XmlElement("RelatedColumn")]
        public string RelatedColumn { get; set; }

        //Name der Master-Eigenschaft, die befüllt werden soll
        [XmlElement("RelatedPropertyName")]
        public string RelatedPropertyName { get; set; }
    }
}
