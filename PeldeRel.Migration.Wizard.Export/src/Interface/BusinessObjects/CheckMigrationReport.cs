/*
 * Carries the result of the migration check: the result value, the DMS activation time, document
 * counts for the DMS and the classic archive, and two lists of classic repository entries, one for
 * entries not found and one for excluded entries. Both lists are exposed read-only and are never
 * returned as null.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// CheckMigrationReport class
    /// </summary>
    public class CheckMigrationReport
    {
        /// <summary>
        /// Null until the first read or assignment.
        /// </summary>
        private IReadOnlyList<DmsClassicRepositoryEntry> _notExistingDocumentList;
        private IReadOnlyList<DmsClassicRepositoryEntry> _excludedDocumentList;

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        public CheckMigrationResult Result { get; set; }

        /// <summary>
        /// Gets or sets the DMS activation time.
        /// </summary>
        /// <value>
        /// The DMS activation time.
        /// </value>
        public DateTime DmsActivationTime { get; set; }

        /// <summary>
        /// Gets or sets the DMS document count.
        /// </summary>
        /// <value>
        /// The DMS document count.
        /// </value>
        public int DmsDocumentCount { get; set; }

        /// <summary>
        /// Gets or sets the DMS document classic count.
        /// </summary>
        /// <value>
        /// The DMS document classic count.
        /// </value>
        public int DmsDocumentClassicCount { get; set; }

        /// <summary>
        /// Gets or sets the not existing document list.
        /// </summary>
        /// <value>
        /// The not existing document list.
        /// </value>
        public IReadOnlyList<DmsClassicRepositoryEntry> NotExistingDocumentList
        {
            // On the first read an empty List is created and cached. Because the property type is
            // read-only, callers change its contents only by assigning a new list through the
            // setter.
            get { return _notExistingDocumentList ?? (_notExistingDocumentList = new List<DmsClassicRepositoryEntry>()); }
            // Assigning null is allowed and produces a new empty list on the next read.
            set { _notExistingDocumentList = value; }
        }

        /// <summary>
        /// Gets or sets the excluded document list.
        /// </summary>
        /// <value>
        /// The excluded document list.
        /// </value>
        public IReadOnlyList<DmsClassicRepositoryEntry> ExcludedDocumentList
        {
            // Uses the same lazy creation as NotExistingDocumentList.
            get { return _excludedDocumentList ?? (_excludedDocumentList = new List<DmsClassicRepositoryEntry>()); }
            set { _excludedDocumentList = value; }
        }
    }
}
