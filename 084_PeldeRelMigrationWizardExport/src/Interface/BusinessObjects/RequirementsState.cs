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
    // Another version's state of no check under way (new value at the end).
    Undefined,
    Unknown = Undefined,
    Ended = Finished,
  }
}
