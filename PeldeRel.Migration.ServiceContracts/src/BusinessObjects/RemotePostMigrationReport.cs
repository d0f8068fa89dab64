/*
 * Data contract that describes the state after migration: read-only mode, the IsEmaInstalled,
 * IsEmaMailsArchived and SecurityAreasForBoExists flags, and lists of document ACL entries,
 * shortened-note and Bemerkung documents, Frist documents and classic queries. The constructor is
 * the only public way to set the values, and it replaces each null collection argument with an
 * empty one.
 */
using System.Runtime.Serialization;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    [DataContract]
    [KnownType(typeof(RemoteDmsClassicQueryCondition))]
    [KnownType(typeof(RemoteDmsClassicQueryOperator))]
    public class RemotePostMigrationReport
    {
        [DataMember]
        public bool ReadOnlyMode { get; private set; }

        [DataMember]
        public bool IsEmaInstalled { get; private set; }

        [DataMember]
        public bool IsEmaMailsArchived { get; private set; }

        [DataMember]
        public bool SecurityAreasForBoExists { get; private set; }

        [DataMember]
        public RemoteAclEntriesCollection DocumentAclEntries { get; private set; }

        [DataMember]
        public RemoteDocumentsWithShortenNoteCollection DocumentsWithShortenNotes { get; private set; }

        [DataMember]
        public RemoteDocumentsWithShortenBemerkungCollection DocumentsWithShortenBemerkung { get; private set; }

        [DataMember]
        public RemoteFristDocumentsDmsCollection FristDocumentsDms { get; private set; }

        [DataMember]
        public RemoteDmsClassicQueryCollection DmsClassicQueryCollection { get; private set; }

        public RemotePostMigrationReport(
            bool readOnlyMode,
            RemoteAclEntriesCollection aclEntries,
            RemoteDocumentsWithShortenNoteCollection documentsWithShortenNote,
            RemoteDocumentsWithShortenBemerkungCollection documentsWithShortenBemerkung,
            RemoteFristDocumentsDmsCollection fristDocumentsDms,
            RemoteDmsClassicQueryCollection dmsClassicQueryCollection,
            bool isEmaInstalled,
            bool isEmaMailsArchived,
            bool securityAreasForBoExists)
        {
            ReadOnlyMode = readOnlyMode;
            DocumentAclEntries = aclEntries ?? new RemoteAclEntriesCollection();
            DocumentsWithShortenNotes = documentsWithShortenNote ?? new RemoteDocumentsWithShortenNoteCollection();
            DocumentsWithShortenBemerkung = documentsWithShortenBemerkung ?? new RemoteDocumentsWithShortenBemerkungCollection();
            FristDocumentsDms = fristDocumentsDms ?? new RemoteFristDocumentsDmsCollection();
            DmsClassicQueryCollection = dmsClassicQueryCollection ?? new RemoteDmsClassicQueryCollection();
            IsEmaInstalled = isEmaInstalled;
            IsEmaMailsArchived = isEmaMailsArchived;
            SecurityAreasForBoExists = securityAreasForBoExists;
        }
    }
}
