/*
 * One ACL entry described in strings: name, description, rule, member, rights and additional
 * information, plus a RemoteAclEntryType, the DestBrvDomain and DestDmsDomain values and an
 * IsDomainChanger flag.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteAclEntry
    {
        public string Name { get; set; }

        public RemoteAclEntryType Type { get; set; }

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
