/*
 * The multi-index dialog's trace codes (070's MultiIndexDialogModule) as the dialog's view names them
 * (OpCodes.MultiIndexDialog.MultiIndexDialogModule).
 */
namespace Torderel.PeldeRel.AppComponents.Presentation.OpCodes.MultiIndexDialog
{
    public sealed class MultiIndexDialogModule : PrivateInterface.OpCodes.MultiIndexDialog.MultiIndexDialogModule
    {
    }
}
