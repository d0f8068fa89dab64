/*
 * The field handlers' trace codes (070's FieldHandlersModule) as the business part's handlers name them
 * (OpCodes.MultiIndexDialog.FieldHandlersModule).
 */
namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart.OpCodes.MultiIndexDialog
{
    public sealed class FieldHandlersModule : PrivateInterface.OpCodes.MultiIndexDialog.FieldHandlersModule
    {
    }
}
