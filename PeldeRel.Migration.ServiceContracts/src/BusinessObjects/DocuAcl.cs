// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Couples the Sicherheitsbereich string with the ACL name, member name and rule type of one
    /// AclRuleEntry; for a null entry only Sicherheitsbereich is set, and the other properties keep
    /// their defaults.
    /// </summary>
    public class DocuAcl
    {
        public string DocuAclName { get; set; }
        public string DokuAclMemberName { get; set; }
        public EnumAclRuleType RuleType { get; set; }
        public string Sicherheitsbereich { get; set; }

        public DocuAcl(string sicherheitsbereich, AclRuleEntry aclRuleEntry)
        {
            Sicherheitsbereich = sicherheitsbereich;

            if (aclRuleEntry != null)
            {
                DocuAclName = aclRuleEntry.AclName;
                DokuAclMemberName = aclRuleEntry.AclMemberName;
                RuleType = aclRuleEntry.RuleType;
            }
        }
    }
}
