/*
 * Prepares remote document collections for processing. One method turns each remote document into
 * an action record bound to a user. Another cuts a large collection into fixed-size batches, using
 * the private Range helper to copy one window of items at a time.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Extensions
{
    public static class RemoteMigrationDocumentCollectionExtensions
    {
        /// <summary>
        /// Every produced action document gets the same userId. Identifier, Action and IsExcluded
        /// are copied per item, in input order.
        /// </summary>
        public static IList<MigrationActionDocument> ConvertToMigrationActionDocuments(
            this RemoteMigrationDocumentCollection documentCollection, int userId)
        {
            Guard.ArgumentNotNull(documentCollection, "documentCollection");
            var result = new List<MigrationActionDocument>();

            foreach (var remoteMigrationDocument in documentCollection)
            {
                var document = new MigrationActionDocument
                {
                    Identifier = remoteMigrationDocument.Identifier,
                    UserId = userId,
                    Action = remoteMigrationDocument.Action,
                    IsExcluded = remoteMigrationDocument.IsExcluded
                };
                result.Add(document);
            }

            return result;
        }

        /// <summary>
        /// The batch count is computed with ceiling division. For 10 items and maxCount 4: (9 / 4)
        /// + 1 = 3 batches, with sizes 4, 4 and 2. For an empty collection, (-1 / 4) truncates to
        /// 0, so the result is one empty batch.
        /// </summary>
        public static RemoteMigrationDocumentCollection[] Split(
            this RemoteMigrationDocumentCollection collection, int maxCount)
        {
            Guard.ArgumentNotNull(collection, "collection");

            var collectionCount = ((collection.Count - 1) / maxCount) + 1;
            var result = new RemoteMigrationDocumentCollection[collectionCount];

            for (var i = 0; i < collectionCount; i++)
            {
                result[i] = collection.Range(i * maxCount, maxCount);
            }
            return result;
        }

        /// <summary>
        /// Copies up to count items starting at startIndex. It stops early at the end of the
        /// source, which is how the last batch from Split comes out shorter.
        /// </summary>
        private static RemoteMigrationDocumentCollection Range(
            this RemoteMigrationDocumentCollection collection, int startIndex, int count)
        {
            var result = new RemoteMigrationDocumentCollection();

            for (var i = 0; i < count; i++)
            {
                var position = startIndex + i;

                if (position >= collection.Count)
                {
                    break;
                }

                result.Add(collection[position]);
            }

            return result;
        }
    }
}
