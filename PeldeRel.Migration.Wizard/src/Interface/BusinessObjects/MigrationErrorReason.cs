/*
 * Reasons a document failed to migrate. Unknown sits in the middle at 12 rather than last, and
 * ReadingStructureElementsFailed is the highest at 16.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum MigrationErrorReason
    {
        None,
        NoRevisions,
        CorrespondencePartnerNotFound,
        ValidationFailed,
        FileNotFound,
        ChangedAttribute,
        MissingAclRights,
        XmlTransformationFailed,
        ErrorBlackmarkerExists,
        CanNotReadAnyRevision,
        InvalidDomain,
        PackageFailure,
        Unknown,
        Mandant0OIProblem,
        TimeoutOver,
        MailRetrieveFailed,
        ReadingStructureElementsFailed
    }
}
