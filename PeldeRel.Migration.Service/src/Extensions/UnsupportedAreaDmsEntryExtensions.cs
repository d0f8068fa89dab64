/*
 * Converts unsupported-area entries into their remote counterparts for callers outside the
 * service. The list method guards its argument, hands each element to the single-entry method and
 * collects the results in input order. Both conversions therefore share one field mapping.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Extensions
{
    /// <summary>
    /// Class that contains extensions for the unsupported area dms entry business object
    /// </summary>
    public static class UnsupportedAreaDmsEntryExtensions
    {
        /// <summary>
        /// Method that converts the local unsupported area entries business object to the remote one
        /// </summary>
        /// <param name="unsupportedAreaEntries">Unsupported area entries</param>
        /// <returns>Unsupported area entries</returns>
        public static RemoteUnsupportedAreaCollection ConvertToRemoteUnsupportedAreaEntries(this IList<UnsupportedAreaDms> unsupportedAreaEntries)
        {
            // A null list throws through Guard before any conversion starts, and an empty list
            // returns an empty collection.
            Guard.ArgumentNotNull(unsupportedAreaEntries, nameof(unsupportedAreaEntries));

            var remoteUnsupportedAreaEntriesCollection = new RemoteUnsupportedAreaCollection();
            foreach (var unsupportedAreaEntry in unsupportedAreaEntries)
            {
                // Reuses the single-entry conversion, so a null element throws from that method's
                // guard and stops the whole conversion without returning a partial result.
                var unsupportedAreaRemote = unsupportedAreaEntry.ConvertToRemoteUnsupportedAreaEntry();
                remoteUnsupportedAreaEntriesCollection.Add(unsupportedAreaRemote);
            }
            return remoteUnsupportedAreaEntriesCollection;
        }

        /// <summary>
        /// Method that converts a single unsupported area entry to the remote one
        /// </summary>
        /// <param name="unsupportedAreaEntry">Unsupported area entry</param>
        /// <returns>Unsupported area entry</returns>
        public static RemoteUnsupportedAreaDms ConvertToRemoteUnsupportedAreaEntry(this UnsupportedAreaDms unsupportedAreaEntry)
        {
            Guard.ArgumentNotNull(unsupportedAreaEntry, nameof(unsupportedAreaEntry));

            // Copies DokuNr, Description, Name, MandantenName and MandantenNummer one to one under
            // the same names.
            return new RemoteUnsupportedAreaDms
            {
                DokuNr = unsupportedAreaEntry.DokuNr,
                Description = unsupportedAreaEntry.Description,
                Name = unsupportedAreaEntry.Name,
                MandantenName = unsupportedAreaEntry.MandantenName,
                MandantenNummer = unsupportedAreaEntry.MandantenNummer
            };
        }
    }
}
