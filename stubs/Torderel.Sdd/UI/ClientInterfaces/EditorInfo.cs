// Stand-in for the master-data UI's editor request: what to do (open, create), on which object, with which pages.
namespace Torderel.Sdd.UI.ClientInterfaces
{
    using System;
    using System.Collections.Generic;

    public class EditorInfo
    {
        public string ActionCode { get; set; }

        /// <summary>The groups of pages the editor shows.</summary>
        public IList<string> EditorGroups { get; } = new List<string>();

        /// <summary>The object to open (empty for a new one).</summary>
        public Guid Id { get; set; }

        public IDictionary<string, object> CustomParameters { get; } = new Dictionary<string, object>();
    }
}
