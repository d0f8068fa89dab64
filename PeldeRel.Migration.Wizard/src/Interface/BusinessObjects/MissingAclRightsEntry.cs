/*
 * Pairs an ACL name with a count of documents.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class MissingAclRightsEntry
    {
        public string AclName { get; set; }

        public int Documents { get; set; }
    }
}
