/*
 * Converts missing-ACL-rights records into remote transfer objects, either one at a time or as a
 * whole list. The list overload calls the single-item overload for each entry, so both share one
 * field mapping.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Extensions
{
    public static class MissingAclRightsEntryExtensions
    {
        /// <summary>
        /// Builds a new list in the same order as the input, with one remote entry per source
        /// entry. An empty input gives an empty list.
        /// </summary>
        public static IList<RemoteMissingAclRightsEntry> ConvertToRemoteMissingAclEntries(
            this IList<MissingAclRightsEntry> missingAclRightsEntries)
        {
            // The list is checked here, and each element is checked again inside
            // ConvertToRemoteMissingAclRightsEntry.
            Guard.ArgumentNotNull(missingAclRightsEntries, "missingAclRightsEntries");
            var result = new List<RemoteMissingAclRightsEntry>();

            foreach (var missingAclRightsEntry in missingAclRightsEntries)
            {
                var remoteMissingAclRightsEntry = missingAclRightsEntry.ConvertToRemoteMissingAclRightsEntry();
                result.Add(remoteMissingAclRightsEntry);
            }

            return result;
        }

        public static RemoteMissingAclRightsEntry ConvertToRemoteMissingAclRightsEntry(
            this MissingAclRightsEntry missingAclRightsEntry)
        {
            Guard.ArgumentNotNull(missingAclRightsEntry, "missingAclRightsEntry");
            // Only AclName and Documents are carried over into the remote entry.
            var result = new RemoteMissingAclRightsEntry
            {
                AclName = missingAclRightsEntry.AclName,
                Documents = missingAclRightsEntry.Documents
            };
            return result;
        }
    }
}
