/*
 * Holds the outcome of a pre-migration check: a result value, a DMS activation time, two document
 * counts, and two lists of classic repository entries, one for excluded documents and one for
 * documents that do not exist. Both lists are created empty on first read, so callers never get
 * null from them.
 */
using System;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class CheckMigrationReport
    {
        public CheckMigrationResult Result { get; set; }

        public DateTime DmsActivationTime { get; set; }

        public int DmsDocumentCount { get; set; }

        public int DmsDocumentClassicCount { get; set; }

        public IReadOnlyList<DmsClassicRepositoryEntry> ExcludedDocumentList
        {
            // If null is assigned through the setter, the next read creates a fresh empty list.
            get => _excludedDocumentList ?? (_excludedDocumentList = new List<DmsClassicRepositoryEntry>());
            set => _excludedDocumentList = value;
        }

        public IReadOnlyList<DmsClassicRepositoryEntry> NotExistingDocumentList
        {
            get => _notExistingDocumentList ?? (_notExistingDocumentList = new List<DmsClassicRepositoryEntry>());
            set => _notExistingDocumentList = value;
        }

        private IReadOnlyList<DmsClassicRepositoryEntry> _notExistingDocumentList;

        private IReadOnlyList<DmsClassicRepositoryEntry> _excludedDocumentList;
    }
}
