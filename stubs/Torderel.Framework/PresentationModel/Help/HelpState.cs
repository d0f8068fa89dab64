// Stand-in for the vendor framework's help state: named values (e.g. the page a dialog shows) that pick the help topic.
namespace Torderel.Framework.PresentationModel.Help
{
    using System.Collections.Generic;

    public class HelpState
    {
        public HelpState(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        public IDictionary<string, object> State { get; } = new Dictionary<string, object>();
    }
}
