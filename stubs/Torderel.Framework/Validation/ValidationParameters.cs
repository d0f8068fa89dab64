// Stand-in for the vendor framework's validation parameters: the validation key, the validator extenders to run and
// their extender context.
namespace Torderel.Framework.Validation
{
    using System.Collections.Generic;
    using Torderel.Framework.Extenders;

    public class ValidationParameters
    {
        public ValidationParameters(string validationKey, ICollection<IExtender> extenders, IExtenderContext extenderContext)
        {
            this.ValidationKey = validationKey;
            this.Extenders = extenders;
            this.ExtenderContext = extenderContext;
        }

        public string ValidationKey { get; }

        public ICollection<IExtender> Extenders { get; }

        public IExtenderContext ExtenderContext { get; }
    }
}
