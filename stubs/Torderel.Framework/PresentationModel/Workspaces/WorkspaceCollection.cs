// Stand-in for the vendor framework's workspaces of a UI work item: workspaces by name; a name this work item lacks is
// looked up in its parents (the shell's "ShellWorkspace" is the root's).
namespace Torderel.Framework.PresentationModel.Workspaces
{
    using System.Collections.Generic;
    using Torderel.Framework.WorkItemModel;

    public class WorkspaceCollection
    {
        private readonly Dictionary<string, IWorkspace> workspaces = new Dictionary<string, IWorkspace>();
        private readonly WorkItem owner;

        public WorkspaceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public IWorkspace this[string name]
        {
            get
            {
                lock (this.workspaces)
                {
                    if (this.workspaces.TryGetValue(name, out var workspace))
                    {
                        return workspace;
                    }
                }

                return (this.owner.Parent as UIWorkItem)?.Workspaces[name];
            }
        }

        public IWorkspace Get(string name) => this[name];

        /// <summary>This work item's workspaces of the given type.</summary>
        public ICollection<T> FindByType<T>()
        {
            var found = new List<T>();
            lock (this.workspaces)
            {
                foreach (var workspace in this.workspaces.Values)
                {
                    if (workspace is T typed)
                    {
                        found.Add(typed);
                    }
                }
            }

            return found;
        }

        public void Add(IWorkspace workspace, string name)
        {
            lock (this.workspaces)
            {
                // A workspace added without a name (AddNewWorkspace(null, ...)) gets a fresh one.
                this.workspaces[name ?? System.Guid.NewGuid().ToString()] = workspace;
            }
        }

        public void Remove(IWorkspace workspace)
        {
            lock (this.workspaces)
            {
                foreach (var pair in new List<KeyValuePair<string, IWorkspace>>(this.workspaces))
                {
                    if (pair.Value == workspace)
                    {
                        this.workspaces.Remove(pair.Key);
                    }
                }
            }
        }
    }
}
