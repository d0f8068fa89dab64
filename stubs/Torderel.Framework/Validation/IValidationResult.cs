// Stand-in for the vendor framework's validation result: which item of which bound object failed.
namespace Torderel.Framework.Validation
{
    public interface IValidationResult
    {
        /// <summary>The object the failed item belongs to (a control's bound data source).</summary>
        object ParentItem { get; }

        /// <summary>The name of the failed member (a binding's member).</summary>
        string ValidationItemName { get; }

        string Message { get; }

        /// <summary>The validated value the result is about.</summary>
        object ValidationItem { get; }
    }
}
