// Stand-in for the vendor framework's validation result: the failed item, its message and additional values for it.
namespace Torderel.Framework.Validation
{
    using System.Collections.Generic;

    public class ValidationResult : IValidationResult
    {
        public object ParentItem { get; set; }

        public string ValidationItemName { get; set; }

        public string Message { get; set; }

        public object ValidationItem { get; set; }

        /// <summary>Values a validator hands on with the result (message parameters).</summary>
        public IDictionary<string, object> AdditionalValues { get; } = new Dictionary<string, object>();
    }
}
