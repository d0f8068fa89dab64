/*
 * XML-serializable document count per ACL name; XmlElement maps the two properties to the elements
 * Sysacllist and Anzahl.
 */
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class MissingAclRightsEntry
    {
        [XmlElement("Sysacllist")]
        public string AclName { get; set; }

        [XmlElement("Anzahl")]
        public int Documents { get; set; }
    }
}
