// Stand-in for the vendor framework's extender context: what an extender is asked to extend in, with items of context.
namespace Torderel.Framework.Extenders
{
    using System.Collections.Generic;

    public interface IExtenderContext
    {
        /// <summary>The context's items of the given type.</summary>
        IEnumerable<T> GetContextItems<T>();
    }
}
