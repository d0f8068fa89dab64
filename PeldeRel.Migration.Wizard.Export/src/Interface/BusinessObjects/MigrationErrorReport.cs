// The export wizard's own copy of 028's MigrationErrorReport (each wizard builds with its own business objects).
/*
 * Collects MigrationError entries in three lists: documents whose index data changed, documents
 * with errors, and excluded documents. Each list is created empty on first read, and after null is
 * assigned the next read creates a new one. Nothing here stops an entry from appearing in more
 * than one list.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class MigrationErrorReport
    {
        public IList<MigrationError> DocumentsIndexDataChanged
        {
            get => _documentsIndexDataChanged ?? (_documentsIndexDataChanged = new List<MigrationError>());
            set => _documentsIndexDataChanged = value;
        }

        public IList<MigrationError> Errors
        {
            get => _errors ?? (_errors = new List<MigrationError>());
            set => _errors = value;
        }

        public IList<MigrationError> ExcludedDocuments
        {
            get => _excludedDocuments ?? (_excludedDocuments = new List<MigrationError>());
            set => _excludedDocuments = value;
        }

        private IList<MigrationError> _documentsIndexDataChanged;
        private IList<MigrationError> _errors;
        private IList<MigrationError> _excludedDocuments;
    }
}
