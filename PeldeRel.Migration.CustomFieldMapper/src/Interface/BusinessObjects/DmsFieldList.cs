/*
 * The same wrapper shape for DmsField elements: each sits directly under DmsFieldList and is read
 * into DmsFields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects
{
    [XmlRoot(ElementName = "DmsFieldList")]
    public class DmsFieldList
    {
        [XmlElement(ElementName="DmsField")]
        public List<DmsField> DmsFields { get; set; }
    }
}
