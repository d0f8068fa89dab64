// The export wizard's own copy of 028's MissingAclRightsEntry (each wizard builds with its own business objects).
/*
 * Pairs an ACL name with a count of documents.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class MissingAclRightsEntry
    {
        public string AclName { get; set; }

        public int Documents { get; set; }
    }
}
