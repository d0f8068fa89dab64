/*
 * Lists why a migration error occurred, with every value set explicitly from 0 to 16, so
 * reordering members never changes a number and a new reason needs a fresh one.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    /// <summary>
    /// Reason of a migration error.
    /// </summary>
    public enum MigrationErrorReason
    {
        None = 0,
        NoRevisions = 1,
        CorrespondencePartnerNotFound = 2,
        ValidationFailed = 3,
        FileNotFound = 4,
        ChangedAttribute = 5,
        MissingAclRights = 6,
        XmlTransformationFailed = 7,
        ErrorBlackmarkerExists = 8,
        CanNotReadAnyRevision = 9,
        InvalidDomain = 10,
        PackageFailure = 11,
        Unknown = 12,
        Mandant0OIProblem = 13,
        TimeoutOver = 14,
        MailRetrieveFailed = 15,
        ReadingStructureElementsFailed = 16
    }
}
