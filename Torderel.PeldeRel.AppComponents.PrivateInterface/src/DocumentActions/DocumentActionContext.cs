/*
 * The recycle-bin actions that IDmsDocumentActionService dispatches; the mask control (083) names the move and the
 * restore MoveToRecyclebin and RestoreFromRecyclebin, the business layer (046) Delete and Restore.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions
{
    public enum DocumentActionContext
    {
        Purge,
        Delete,
        Restore,
        ClearRecyclebin,
        MoveToRecyclebin = Delete,
        RestoreFromRecyclebin = Restore,
    }
}
