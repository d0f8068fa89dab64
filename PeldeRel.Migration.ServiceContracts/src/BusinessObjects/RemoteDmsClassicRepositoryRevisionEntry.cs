/*
 * Extends an old-archive repository entry with three optional timestamps. One constructor copies
 * the base fields from an existing entry so that revision timestamps can be added to it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDmsClassicRepositoryRevisionEntry : RemoteDmsClassicRepositoryEntry
    {
        public RemoteDmsClassicRepositoryRevisionEntry()
        {
        }

        /// <summary>
        /// Copies eight base properties but not ErrorReason, and leaves all three timestamps null.
        /// A null argument throws on its first member access.
        /// </summary>
        public RemoteDmsClassicRepositoryRevisionEntry(RemoteDmsClassicRepositoryEntry remoteDmsClassicRepositoryEntry)
        {
            UniqueDokId = remoteDmsClassicRepositoryEntry.UniqueDokId;
            DocumentId = remoteDmsClassicRepositoryEntry.DocumentId;
            ModifyDate = remoteDmsClassicRepositoryEntry.ModifyDate;
            Archive = remoteDmsClassicRepositoryEntry.Archive;
            Domain = remoteDmsClassicRepositoryEntry.Domain;
            Description = remoteDmsClassicRepositoryEntry.Description;
            ClientId = remoteDmsClassicRepositoryEntry.ClientId;
            ClientName = remoteDmsClassicRepositoryEntry.ClientName;
        }

        /// <summary>
        /// Browsable(false) hides these timestamps from property grids and other bound views that
        /// respect the attribute.
        /// </summary>
        [Browsable(false)]
        public DateTime? XreviseSystimestamp { get; set; }

        [Browsable(false)]
        public DateTime? ArchiveSystimestamp { get; set; }

        [Browsable(false)]
        public DateTime? UserModifyTimestamp { get; set; }
    }
}
