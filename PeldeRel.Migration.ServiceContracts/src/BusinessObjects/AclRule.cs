/*
 * Describes one access rule by name, descriptions, rule type, additional information and numeric
 * id.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class AclRule
    {
        public string AclName { get; set; }
        public string AclDescription { get; set; }
        public string RuleDescription { get; set; }
        public EnumAclRuleType RuleType { get; set; }
        public string AdditionalInfos { get; set; }
        public int Id { get; set; }
    }
}
