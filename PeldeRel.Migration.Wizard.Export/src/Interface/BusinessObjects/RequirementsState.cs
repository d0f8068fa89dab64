/*
 * Steps of the prerequisite check, one value per check plus Starting and Finished.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
  public enum RequirementsState
  {
    /// <summary>
    /// Finished is listed first, so it is value zero and the default; an unset RequirementsState
    /// reads as Finished, not Starting.
    /// </summary>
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
    // them: the overview leaves tile 1 alone on Undefined, the tile leaves its progress part on Ended, the
    // requirements tab on Finished, the migration buttons allow start and pause on Unknown (028 reads None, Undefined,
    // Ready, Waiting in the same places); the engine reports a finished check as Finished, a single check as None.
    Undefined = Finished,
    Unknown = Finished,
    Ended = Finished,
    None = Finished,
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
    NirvanaDocumentsFound = CheckNirvanaDocuments,
    BoAreaDmsClassicIncorrect = CheckBoAreasDmsClassic,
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
    SystemWideImportPath = CheckSystemWideImportPath,
  }
}
