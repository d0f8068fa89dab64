/*
 * Op codes of the migration's PostWorkWorkItem module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes
{
    public sealed class PostWorkWorkItemModule : MigrationComponent
    {
        /// <summary>
        /// Shared by all eleven OPCodes of this class; only the code argument differs between them.
        /// </summary>
        private const Module MODULE = Module.PostWorkWorkItem;

        /// <summary>
        /// The numbers follow neither name nor topic order (GetDocumentAclEntriesFromDb is 10,
        /// GetDocumentAclEntriesFromFile is 3), so check the highest number, now 11, before adding
        /// a field.
        /// </summary>
        public static readonly OPCode GetDocumentsWithShortenNotes = Create(1);

        public static readonly OPCode GetDocumentAclEntries = Create(2);

        public static readonly OPCode GetDocumentAclEntriesFromFile = Create(3);

        public static readonly OPCode GetDocumentsWithShortenBemerkung = Create(4);

        public static readonly OPCode GetDmsClassicQueries = Create(5);

        public static readonly OPCode GetFristDocumentsDms = Create(6);

        public static readonly OPCode ExecuteFristDocumentsDmsCommand = Create(7);

        public static readonly OPCode AddFristDocumentsFromDataReader = Create(8);

        public static readonly OPCode GetDocumentsWithShortenNotesFromFile = Create(9);

        public static readonly OPCode GetDocumentAclEntriesFromDb = Create(10);

        public static readonly OPCode ExecuteSelectDocumentsWithShortenNotesCommand = Create(11);

        /// <summary>
        /// tags defaults to 0 and no field here passes another value; code and tags are forwarded
        /// unchanged as the last two OPCode arguments.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
