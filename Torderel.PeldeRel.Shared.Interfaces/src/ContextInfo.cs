using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    /// <summary>
    /// Provides context information to instantiate DmsDocument objects from the archiv, the record or the association.
    /// </summary>
    public static class ContextInfo
    {
        /// <summary>
        /// Key for default value context dictionary
        /// </summary>
        public const string DocumentContext = "CtxtDocument";

        /// <summary>
        /// Key for value for modifying the document
        /// </summary>
        public const string DocumentModifiable = "CtxtDocumentModifiable";

        /// <summary>
        /// Provides possible document contexts to instantiate DmsDocument objects from the archive, the record or the association. Used for mapping from document with context name to related value.
        /// </summary>
        public static class DocumentContextValue
        {
            /// <summary>
            /// Key for the instance of a document from the archive
            /// </summary>
            public const string Archive = "I_ARCHIV";
            /// <summary>
            /// Key for the instance of a document from the record
            /// </summary>
            public const string Record = "I_BELEG";
            /// <summary>
            /// Key for the instance of a document from the association
            /// </summary>
            public const string Association = "I_KAMMER";
            /// <summary>
            /// Key for the instance of a document from the email archive
            /// </summary>
            public const string Mail = "I_EMAIL";
        }

        /// <summary>
        /// Provides value settings for instantiate a modifiable DmsDocument object. Used for mapping from document with modified to related value.
        /// </summary>
        public static class DocumentModifiableValue
        {
            /// <summary>
            /// Possible value for instantiate a modifiable DmsDocument object (CtxtDocumentModifiable)
            /// </summary>
            public const string Modifiable = "true";
            /// <summary>
            /// Possible value for instantiate a readonly DmsDocument object (CtxtDocumentModifiable)
            /// </summary>
            public const string ReadOnly = "false";
        }

        /// <summary>
        /// Provides the mandatory context for DmsDocument instances for specific actions
        /// </summary>
        public static readonly IDictionary<string, string> ArchiveDefaultContext = new Dictionary<string, string>() { { DocumentContext, DocumentContextValue.Archive } };
        /// <summary>
        /// Provides the mandatory context for DmsDocument instances for specific actions
        /// </summary>
        public static readonly IDictionary<string, string> ModifiableArchiveDefaultContext = new Dictionary<string, string>() { { DocumentContext, DocumentContextValue.Archive }, { DocumentModifiable, DocumentModifiableValue.Modifiable } };
        /// <summary>
        /// Provides the mandatory context for DmsDocument instances for specific actions
        /// </summary>
        public static readonly IDictionary<string, string> RecordDefaultContext = new Dictionary<string, string>() { { DocumentContext, DocumentContextValue.Record } };
        /// <summary>
        /// Provides the mandatory context for DmsDocument instances for specific actions
        /// </summary>
        public static readonly IDictionary<string, string> ModifiableRecordDefaultContext = new Dictionary<string, string>() { { DocumentContext, DocumentContextValue.Record }, { DocumentModifiable, DocumentModifiableValue.Modifiable } };
        /// <summary>
        /// Provides the mandatory context for DmsDocument instances for specific actions
        /// </summary>
        public static readonly IDictionary<string, string> AssociationDefaultContext = new Dictionary<string, string>() { { DocumentContext, DocumentContextValue.Association } };
        /// <summary>
        /// Provides the mandatory context for DmsDocument instances for specific actions
        /// </summary>
        public static readonly IDictionary<string, string> ModifiableAssociationDefaultContext = new Dictionary<string, string>() { { DocumentContext, DocumentContextValue.Association }, { DocumentModifiable, DocumentModifiableValue.Modifiable } };
        /// <summary>
        /// Provides the mandatory context for DmsDocument instances for specific actions
        /// </summary>
        public static readonly IDictionary<string, string> MailDefaultContext = new Dictionary<string, string>() { { DocumentContext, DocumentContextValue.Mail } };
        /// <summary>
        /// Provides the mandatory context for DmsDocument instances for specific actions
        /// </summary>
        public static readonly IDictionary<string, string> ModifiableMailDefaultContext = new Dictionary<string, string>() { { DocumentContext, DocumentContextValue.Mail }, { DocumentModifiable, DocumentModifiableValue.Modifiable } };
        /// <summary>
        /// Mandatory mapping from context to related unique document number column. Key = context, value = column
        /// </summary>
        public static readonly IDictionary<string, string> UniqueNumberColumnForContext = new Dictionary<string, string>{
            { DocumentContextValue.Archive, "DOKU_NR" },
            { DocumentContextValue.Association, "DOKU_NR" },
            { DocumentContextValue.Mail, "DOKU_NR" },
            { DocumentContextValue.Record, "BELEG_NR" } };
    }
}
