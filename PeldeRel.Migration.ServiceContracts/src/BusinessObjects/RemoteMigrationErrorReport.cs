/*
 * Sorts migration outcomes into three lists of RemoteMigrationError: documents whose index data
 * changed, documents with errors, and excluded documents. Each getter creates an empty collection
 * on first read, so a report built without a list, or given a null one, still returns an empty
 * list rather than null.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteMigrationErrorReport
    {
        private RemoteMigrationErrorCollection _documentsIndexDataChanged;
        private RemoteMigrationErrorCollection _errors;
        private RemoteMigrationErrorCollection _excludedDocuments;

        public RemoteMigrationErrorCollection DocumentsIndexDataChanged
        {
            get { return _documentsIndexDataChanged ?? (_documentsIndexDataChanged = new RemoteMigrationErrorCollection()); }
            set { _documentsIndexDataChanged = value; }
        }

        public RemoteMigrationErrorCollection Errors
        {
            get { return _errors ?? (_errors = new RemoteMigrationErrorCollection()); }
            set { _errors = value; }
        }

        public RemoteMigrationErrorCollection ExcludedDocuments
        {
            get { return _excludedDocuments ?? (_excludedDocuments = new RemoteMigrationErrorCollection()); }
            set { _excludedDocuments = value; }
        }
    }
}
