/*
 * XML root wrapper whose ClassicField children are serialized inline, without an extra container
 * element, into ClassicFields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PeldeRel.Migration.CustomFieldMapper.Interface.BusinessObjects
{
    [XmlRoot(ElementName = "ClassicFieldList")]
    public class ClassicFieldList
    {
        [XmlElement(ElementName = "ClassicField")]
        public List<ClassicField> ClassicFields { get; set; }
    }
}
