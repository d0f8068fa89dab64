/*
 * Carries one access-rule entry: its name, type, description, rule, member, rights, extra
 * information, target domains and a domain-changer flag.
 */
using System;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// Serializers that honour Serializable work from the type's fields rather than its properties.
    /// </summary>
    [Serializable]
    public class RemoteAclEntryTransfer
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
