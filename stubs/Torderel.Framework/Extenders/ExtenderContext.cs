// Stand-in for the vendor framework's plain extender context: holds the items added to it.
namespace Torderel.Framework.Extenders
{
    using System.Collections.Generic;
    using System.Linq;

    public class ExtenderContext : IExtenderContext
    {
        private readonly List<object> items = new List<object>();

        public void AddContextItem(object item) => this.items.Add(item);

        public IEnumerable<T> GetContextItems<T>() => this.items.OfType<T>().ToList();
    }
}
