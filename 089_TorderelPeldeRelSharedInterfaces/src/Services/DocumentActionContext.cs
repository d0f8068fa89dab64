/*
 * The document actions a document-action request names.
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public enum DocumentActionContext
    {
        Purge,
        Delete,
        MoveToRecyclebin,
        Restore,
        RestoreFromRecyclebin,
        ClearRecyclebin
    }
}
