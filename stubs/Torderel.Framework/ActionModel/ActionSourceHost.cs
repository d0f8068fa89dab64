// Stand-in for the vendor framework's action source host: keeps the action sources by key (each triggers the action of
// its own key unless set otherwise).
namespace Torderel.Framework.ActionModel
{
    using System.Collections.Generic;

    public class ActionSourceHost : IActionSourceHost
    {
        private readonly Dictionary<string, IActionSource> sources = new Dictionary<string, IActionSource>();

        public bool IsActive { get; set; }

        public IActionSource GetActionSource(string key) => key != null && this.sources.TryGetValue(key, out var source) ? source : null;

        public IActionSource AddNewActionSource(string key)
        {
            var source = new Source { Key = key, ActionKey = key };
            this.sources[key] = source;
            return source;
        }

        private sealed class Source : IActionSource
        {
            public string Key { get; set; }

            public string ActionKey { get; set; }
        }
    }
}
