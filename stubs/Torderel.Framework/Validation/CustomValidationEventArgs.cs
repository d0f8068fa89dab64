// Stand-in for the vendor framework's custom validation call: the extenders of the validated object, their context,
// the verdict and the result the validator fills.
namespace Torderel.Framework.Validation
{
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.Extenders;

    public class CustomValidationEventArgs : EventArgs
    {
        public CustomValidationEventArgs(IEnumerable<IExtender> extenderCollection, IExtenderContext extenderContext, ValidationResult validationResult)
        {
            this.ExtenderCollection = extenderCollection ?? new IExtender[0];
            this.ExtenderContext = extenderContext ?? new ExtenderContext();
            this.ValidationResult = validationResult ?? new ValidationResult();
        }

        public IEnumerable<IExtender> ExtenderCollection { get; }

        public IExtenderContext ExtenderContext { get; }

        public ValidationResult ValidationResult { get; }

        /// <summary>The verdict; valid unless a validator says otherwise.</summary>
        public bool IsValid { get; set; } = true;
    }
}
