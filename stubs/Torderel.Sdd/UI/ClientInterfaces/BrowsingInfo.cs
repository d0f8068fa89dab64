// Stand-in for the Sdd user interface's browsing request and answer: which browsing to show with which options, and
// after it closed, how (Result) and the ids picked.
namespace Torderel.Sdd.UI.ClientInterfaces
{
    using System;
    using System.Collections.Generic;

    public class BrowsingInfo
    {
        public string BrowsingType { get; set; }

        public bool Multiselect { get; set; }

        public Guid Identifier { get; set; }

        public bool ShowDetails { get; set; }

        public IDictionary<string, object> CustomParameters { get; } = new Dictionary<string, object>();

        public BrowsingInfoResult Result { get; set; }

        public object[] Ids { get; set; }
    }
}
