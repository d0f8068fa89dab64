/*
 * Holds integer error codes for systematic failures, numbered consecutively from 101 to 137, with
 * one constant per failing operation or state.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.ErrorHandling
{
    /// <summary>
    /// Enthält die Fehlercodes für systematische Fehler im Saperion-Projekt.
    /// </summary>
    public static class DmsSaperionErrorCode
    {
        /// <summary>
        /// These are const fields, so their values are compiled into every calling assembly.
        /// Changing a number means rebuilding all users, or they will keep the old value.
        /// </summary>
        public const int MissingMandatoryDocumentProperty = 101;
        public const int DocumentSaveChangesFailed = 102;
        public const int DocumentSaveDocumentWithMask = 103;
        public const int DocumentLockedByUser = 104;
        public const int DocumentCheckedOutByUser = 105;
        public const int DocumentNoValidXhDoc = 106;
        /// <summary>
        /// DocumentCheckoutSubDocument (107) and CheckoutSubDocument (123) are distinct codes, as
        /// are 108 and 124. A thrower and its handler must use the same constant.
        /// </summary>
        public const int DocumentCheckoutSubDocument = 107;
        public const int DocumentCheckinSubDocument = 108;
        public const int MissingAccessRights = 109;
        public const int NoSaperionDocument = 110;
        public const int DocumentDiscardDocument = 111;
        public const int ReplacePhysicalFile = 112;
        public const int GetCheckOutUser = 113;
        public const int GetRootUidForSubDocument = 114;
        public const int GetLeafPositionFromRootDocument = 115;
        public const int CheckDmsDocumentIsStructure = 116;
        public const int DocumentLockDocument = 117;
        public const int DocumentUnlockDocument = 118;
        public const int GetNextSubDocumentLeafPosition = 119;
        public const int GetSubDocumentByLeafPosition = 120;
        public const int GetRootDocumentFromSubDocument = 121;
        public const int CloneDmsDocument = 122;
        public const int CheckoutSubDocument = 123;
        public const int CheckinSubDocument = 124;
        public const int DiscardSubDocument = 125;
        public const int ExportSubDocument = 126;
        public const int GetSubDocuments = 127;
        public const int LoadDmsDocument = 128;
        public const int IsDmsDocumentCheckedOut = 129;
        public const int IsDmsDocumentLockedByMe = 130;
        public const int DocumentStoreFailed = 131;
        public const int DocumentTryIndexFailed = 132;
        public const int DocumentPurgeFailed = 133;
        public const int IsDocumentAccessedByAnysone = 134;
        public const int HasExistingMailLink = 135;
        public const int DocumentForcePurgeFailed = 136;
        /// <summary>
        /// The next free code is 138. Reusing an existing number would make two failures impossible
        /// to tell apart.
        /// </summary>
        public const int GetDmsDocumentType = 137;
    }
}
