// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Plain ACL name with a document count, without the XML mappings of MissingAclRightsEntry.
    /// </summary>
    public class RemoteMissingAclRightsEntry
    {
        public string AclName { get; set; }

        public int Documents { get; set; }
    }
}
