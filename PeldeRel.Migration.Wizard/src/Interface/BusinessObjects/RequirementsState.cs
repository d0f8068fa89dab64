/*
 * Steps of the requirements check, from Starting through checks such as data path, ACL rights,
 * areas, disk space and mail services. Finished is declared first, so it is 0, which is also what
 * an unset field holds. CheckBoAreasDmsClassic is the highest value at 25.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum RequirementsState
    {
        Finished,
        Starting,
        CheckForNewDataPath,
        CheckDataQuality,
        CheckDataPathIsEmpty,
        CheckDokorgIsStarted,
        CheckDmsClassicVersion,
        CheckAclRights,
        CheckAreasDmsClassic,
        CheckUserHasAdminRights,
        CheckDefectMedias,
        CheckDiskSpace,
        GetGroups,
        GetAclRules,
        CheckDocumentAcls,
        CheckSystemWideImportPath,
        CheckUserSynchronized,
        CheckIsBrvHauptadmin,
        TransferArp,
        CheckMailDokIdInArchive,
        CheckEmaVersion,
        CheckMailRetrieveService,
        CheckDocumentsWithAkten,
        CheckAreasDmsClassicCount,
        CheckNirvanaDocuments,
        CheckBoAreasDmsClassic,
        // Another version's names of the state with no check under way (the last one finished), as its readers use
        // them: the overview tile leaves its progress part on None, the overview on Undefined, the requirements tab
        // on Ready, the migration buttons allow start and pause on Waiting; 084 reads Ended, Undefined, Finished and
        // Unknown in the same places, and the engine reports a finished check as Finished.
        Waiting = Finished,
        Undefined = Finished,
        Ready = Finished,
        None = Finished,
        AllRequirementsFullfilled = Finished,
        // The engine's names: Ok when no check runs (the last one finished), Running while one runs.
        Ok = Finished,
        Running = Starting,
        // The engine's names of the inspection steps (each inspection reports its step under the name of what it checks).
        Relocating = CheckForNewDataPath,
        AtConfig = CheckDataPathIsEmpty,
        AtArchive = CheckDokorgIsStarted,
        AtDataTransferWizard = CheckDataQuality,
        AclGroupsUnknown = GetGroups,
        AclRulesUnknown = GetAclRules,
        MissingAclRights = CheckAclRights,
        DocuAclsUnknown = CheckDocumentAcls,
        MaxAreasViolation = CheckAreasDmsClassicCount,
        BoAreaDmsClassicIncorrect = CheckBoAreasDmsClassic,
        NirvanaDocumentsFound = CheckNirvanaDocuments,
        HasMediaAccess = CheckDefectMedias,
        HasEnoughDiskSpace = CheckDiskSpace,
        IsMailActive = CheckEmaVersion,
        HasDocumentsWithAkte = CheckDocumentsWithAkten,
        IsArchivePropertyMaildocIdAvailable = CheckMailDokIdInArchive,
        IsMailRetrieveServiceAccessible = CheckMailRetrieveService,
        DmsVersion = CheckDmsClassicVersion,
        AreasDmsClassic = CheckAreasDmsClassic,
        BrvHauptadmin = CheckIsBrvHauptadmin,
        DmsClassicAdminRights = CheckUserHasAdminRights,
        DoxSync = CheckUserSynchronized,
        SystemWideImportPath = CheckSystemWideImportPath
    }
}
