/*
 * Queries and filters remote inspection results. One method checks whether the inspection with a
 * given key succeeded; the other keeps only the inspections marked visible.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Extensions
{
    public static class RemoteInspectionsCollectionExtensions
    {
        /// <summary>
        /// Returns false when the collection is null or has no entry with the key. Only the first
        /// entry matching the key is checked.
        /// </summary>
        public static bool IsInspectionSucceeded(
            this RemoteInspectionsCollection remoteInspectionCollection, string key)
        {
            var remoteInspection = remoteInspectionCollection?.FirstOrDefault(x => x.Key == key);

            if (remoteInspection == null)
            {
                return false;
            }

            return remoteInspection.Result == RemoteInspectionResult.Succeded;
        }

        /// <summary>
        /// Builds a new collection that holds only the visible entries. Null entries are skipped,
        /// because the null-conditional access yields null and ?? turns that into false.
        /// </summary>
        public static RemoteInspectionsCollection GetVisibleInspections(
            this ICollection<RemoteInspection> remoteInspectionsCollection)
        {
            Guard.ArgumentNotNull(remoteInspectionsCollection, "remoteInspectionsCollection");
            var remoteInspections = new RemoteInspectionsCollection();

            foreach (var remoteInspection in remoteInspectionsCollection)
            {
                if (remoteInspection?.Visible ?? false)
                {
                    remoteInspections.Add(remoteInspection);
                }
            }

            return remoteInspections;
        }
    }
}
