// Stands in for the framework's validation service (Torderel.Framework.Validation), as the tray's filing masks get it
// from their work item's services; its implementation is the framework's.
namespace Torderel.Framework.Validation
{
    using System.Collections.Generic;

    public interface IValidationManager
    {
        /// <summary>Validates the object under the parameters' validation key with the given validator extenders.</summary>
        IList<IValidationResult> Validate(object validatingObject, ValidationParameters parameters);
    }
}
