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
        Waiting,
        Undefined,
        Ready,
        None = Undefined,
        AllRequirementsFullfilled = Finished
    }
}
