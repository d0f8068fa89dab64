/*
 * Holds one access-control entry: name, type, rule, member, rights, extra information, target
 * domains and a domain-change flag, with no logic of its own.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class AclEntry
    {
        public string Name { get; set; }

        public AclEntryType Type { get; set; }

        public string Description { get; set; }

        public string Rule { get; set; }

        public string AclMember { get; set; }

        public string AclRights { get; set; }

        public string AdditionalInfos { get; set; }

        public string DestBrvDomain { get; set; }

        public string DestDmsDomain { get; set; }

        public bool IsDomainChanger { get; set; }
    }
}
