/*
 * Converts ACL rule entries into RemoteAclEntry objects gathered in a RemoteAclEntriesCollection,
 * keeping their order; a null list or a null element is rejected by the guards.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Extensions;

public static class AclEntryExtensions
{
    public static RemoteAclEntriesCollection ConvertToRemoteAclEntries(this IList<AclRuleEntry> aclRuleEntries)
    {
        Guard.ArgumentNotNull(aclRuleEntries, nameof(aclRuleEntries));

        var remoteAclEntriesCollection = new RemoteAclEntriesCollection();
        foreach (var aclRuleEntry in aclRuleEntries)
        {
            var remoteAclEntry = aclRuleEntry.ConvertToRemoteAclEntry();
            remoteAclEntriesCollection.Add(remoteAclEntry);
        }

        return remoteAclEntriesCollection;
    }

    public static RemoteAclEntry ConvertToRemoteAclEntry(this AclRuleEntry aclRuleEntry)
    {
        Guard.ArgumentNotNull(aclRuleEntry, nameof(aclRuleEntry));

        // Several fields change names here: AclName becomes Name, RuleDescription becomes Rule,
        // AclMemberName becomes AclMember and IsAdditionalDomain becomes IsDomainChanger. RuleType
        // is mapped by enum name, and a name missing from RemoteAclEntryType throws
        // ArgumentException.
        return new RemoteAclEntry
        {
            Name = aclRuleEntry.AclName,
            Type = aclRuleEntry.RuleType.ConvertEnum<EnumAclRuleType, RemoteAclEntryType>(),
            Description = aclRuleEntry.AclDescription,
            Rule = aclRuleEntry.RuleDescription,
            AdditionalInfos = aclRuleEntry.AdditionalInfos,
            AclRights = aclRuleEntry.AclRights,
            AclMember = aclRuleEntry.AclMemberName,
            DestBrvDomain = aclRuleEntry.DestBrvDomain,
            DestDmsDomain = aclRuleEntry.DestDmsDomain,
            IsDomainChanger = aclRuleEntry.IsAdditionalDomain
        };
    }
}
