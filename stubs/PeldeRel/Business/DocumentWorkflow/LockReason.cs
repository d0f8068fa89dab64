// Stand-in for the new DMS: why a document is locked.
namespace PeldeRel.Business.DocumentWorkflow
{
    public enum LockReason
    {
        None = 0,
        ArchiveLocked = 1,
        ManuallyLocked = 2,
    }
}
