/*
 * Lists the ACL list categories used for access protection status.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public enum AccessProtectionAclCategory
    {
        ClientAclList,
        ArpAclList,
        DocumentAclList,
        LawyerFileAclList
    }
}
