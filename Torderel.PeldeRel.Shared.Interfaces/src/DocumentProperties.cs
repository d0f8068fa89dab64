/*
 * Holds the key strings for reading and writing document properties through
 * IDmsDocumentProperties, so that every caller uses one spelling per key. Keys are plain strings,
 * so changing a value here changes which property every caller addresses.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public static class DocumentProperties
    {
        public static class MetaData
        {
            /// <summary>
            /// Upper bound of 50 characters for a document name. Nothing in this class enforces it;
            /// a 60-character name would exceed it by 10, and callers must check that themselves.
            /// </summary>
            public const int MaxLengthDocumentName = 50;
        }

        /// <summary>
        /// The two revision keys use the Sv prefix and mixed case, which sets them apart from the
        /// capitalised keys further down.
        /// </summary>
        public const string RevisionComment = "SvRevComment";

        public const string RevisionVersion = "SvRevVersion";

        public const string Dummy = "Dummy";

        public const string NativeName = "NativeName";

        public const string NativeFileFullName = "NativeFileFullName";

        public const string OiProfileProperty = "OIProfileName";

        public const string XhDoc = "XHDOC";

        /// <summary>
        /// UniqueDocId, XhDoc and XxSysId have matching members on IDmsDocument, which keeps these
        /// three identifiers as separate values.
        /// </summary>
        public const string UniqueDocId = "UNIQUE_DOK_ID";

        public const string XxSysId = "XXSYSID";

        /// <summary>
        /// The SYS keys pair with the SysDocTypes, SysTimeStamp, SysModifyUser, SysIndexState and
        /// SysRowId members that IDmsDocument carries.
        /// </summary>
        public const string SysDocTypes = "SYSDOCTYPES";

        public const string SysTimeStamp = "SYSTIMESTAMP";

        public const string SysModifyUser = "SYSMODIFYUSER";

        public const string SysIndexState = "SYSINDEXSTATE";

        public const string SysRowId = "SYSROWID";

        /// <summary>
        /// A user change is spread over four keys: user, date, time and a Pnr value, each stored on
        /// its own.
        /// </summary>
        public const string UserModifyUser = "USER_MODIFYUSER";

        public const string UserModifyDate = "USER_MODIFYDATE";

        public const string UserModifyTime = "USER_MODIFYTIME";

        public const string UserModifyPnr = "USER_MODIFYPNR";

        public const string Author = "AUTOR_BEZ";

        public const string Remark = "BEMERKUNG";

        public const string BestPractice = "BEST_PRACTICE";

        public const string Subject = "BETREFF";

        public const string Application = "TORDEREL_ANWENDUNG";

        public const string ResponsibleEmployee = "ERLEDIGUNG_BEZ";

        public const string RecordSubject = "BUCHUNGSTEXT";

        public const string OldDocumentCheck = "ALTDOKUMENT_CHECK";

        public const string PeriodCheck = "FRIST_CHECK";

        /// <summary>
        /// Outbound keys share the PA prefix and inbound keys the PE prefix, and each side has a
        /// check key plus a call and called pair.
        /// </summary>
        public const string OutboundCheck = "PA_CHECK";

        public const string OutboundCallCheck = "PA_FUB_CALL";

        public const string OutboundCalledCheck = "PA_FUB_CALLED";

        public const string InboundCheck = "PE_CHECK";

        public const string InboundCallCheck = "PE_FUB_CALL";

        public const string InboundCalledCheck = "PE_FUB_CALLED";

        public const string IsPrivateCheck = "PRIVAT_CHECK";

        public const string IsReadOnlyCheck = "READONLY_CHECK";

        public const string ReminderCheck = "WV_CHECK";

        public const string ShowNoticeCheck = "SHOW_BEMERKUNG";

        public const string IsReferenceFileCheck = "HANDAKTE_CHECK";

        public const string DeleteCheck = "LOESCH_CHECK";

        /// <summary>
        /// Unlike its neighbours, this key and the one below have no _CHECK suffix, so they must be
        /// written exactly as given.
        /// </summary>
        public const string IsTemplateCheck = "VORLAGE";

        public const string HasAnnotationCheck = "BEMERKUNG_VORHANDEN";

        /// <summary>
        /// The keys from here on share the Dv prefix. ApplicationContext maps to
        /// DvCallingApplication while ContextContainer maps to DvApplicationContext, so member
        /// names and strings do not line up one to one.
        /// </summary>
        public const string WorkflowContext = "DvWorkflowContext";

        public const string ApplicationContext = "DvCallingApplication";

        public const string SuppressedActions = "DvSuppressedActions";

        public const string ContextContainer = "DvApplicationContext";

        public const string PersonIds = "DvPERSON_ID";

        public const string TrainingKeys = "DvLEHRGANG_SCHLUESSEL";

        public const string ArchiveAsCopy = "DvARCHIV_AS_COPY";
    }
}
