// Stands in for the framework's validation service (Torderel.Framework.Validation), as the tray's filing masks get it
// from their work item's services; its implementation is the framework's.
namespace Torderel.Framework.Validation
{
    public interface IValidationManager
    {
    }
}
