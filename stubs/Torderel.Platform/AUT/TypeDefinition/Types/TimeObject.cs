// Stand-in for the task product's (AUT) time object: a task or appointment with its subject, members and links.
namespace Torderel.AUT.TypeDefinition.Types
{
    using System;
    using System.Collections.Generic;

    public class TimeObject
    {
        private readonly List<KeyValuePair<Guid, string>> members = new List<KeyValuePair<Guid, string>>();
        private readonly List<LinkDefinition> linkDefinitions = new List<LinkDefinition>();

        public Context Context { get; set; }

        public string Subject { get; set; }

        /// <summary>The employees the object is for (id and role).</summary>
        public IReadOnlyList<KeyValuePair<Guid, string>> Members => this.members;

        public IReadOnlyList<LinkDefinition> LinkDefinitions => this.linkDefinitions;

        public void AddMember(Guid employeeId, string role) => this.members.Add(new KeyValuePair<Guid, string>(employeeId, role));

        public void AddLinkDefinition(LinkDefinition linkDefinition) => this.linkDefinitions.Add(linkDefinition);
    }
}
