// Stand-in for the vendor framework's action context level and its contexts, targets and statuses.
namespace Torderel.Framework.ActionModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Torderel.Framework.WorkItemModel;

    public class ActionContextLevel : IActionContextLevel
    {
        private readonly Dictionary<string, IActionContext> contexts = new Dictionary<string, IActionContext>();

        public ActionContextLevel(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        public IEnumerable<IActionContext> ActionContexts => this.contexts.Values;

        public IActionContext GetActionContext(string name) => name != null && this.contexts.TryGetValue(name, out var context) ? context : null;

        public IActionContext AddNewActionContext(string name)
        {
            var context = new Context(name);
            this.contexts[name] = context;
            return context;
        }

        private sealed class Context : IActionContext
        {
            private readonly List<IActionTarget> targets = new List<IActionTarget>();
            private readonly List<IActionStatus> statuses = new List<IActionStatus>();

            public Context(string name)
            {
                this.Name = name;
            }

            public string Name { get; }

            public bool IsActive { get; private set; }

            public IEnumerable<IActionTarget> ActionTargets => this.targets;

            public IEnumerable<IActionStatus> ActionStatuses => this.statuses;

            public void Activate() => this.IsActive = true;

            public void Deactivate() => this.IsActive = false;

            public IActionTarget GetActionTarget(string key) => this.targets.FirstOrDefault(t => t.Key == key);

            public IActionTarget AddNewActionTarget(string key, string actionKey, WorkItem workItem)
            {
                var target = new Target(key, actionKey, workItem);
                this.targets.Add(target);
                return target;
            }

            public void RemoveActionTarget(IActionTarget target) => this.targets.Remove(target);

            public IActionStatus GetActionStatus(string key) => this.statuses.FirstOrDefault(s => s.Key == key);

            public IActionStatus AddNewActionStatus(string key, string actionKey, WorkItem workItem)
            {
                var status = new Status(key, actionKey, workItem);
                this.statuses.Add(status);
                return status;
            }

            public void RemoveActionStatus(IActionStatus status) => this.statuses.Remove(status);
        }

        private sealed class Target : IActionTarget
        {
            private readonly List<Action> commands = new List<Action>();

            public Target(string key, string actionKey, WorkItem workItem)
            {
                this.Key = key;
                this.ActionKey = actionKey;
                this.WorkItem = workItem;
            }

            public string Key { get; }

            public string ActionKey { get; }

            public WorkItem WorkItem { get; }

            public void AddNewCommand(Action command) => this.commands.Add(command);

            public void Execute()
            {
                foreach (var command in this.commands.ToList())
                {
                    command();
                }
            }
        }

        private sealed class Status : IActionStatus
        {
            private readonly List<Action<CommandStatusQueryResult>> queries = new List<Action<CommandStatusQueryResult>>();

            public Status(string key, string actionKey, WorkItem workItem)
            {
                this.Key = key;
                this.ActionKey = actionKey;
                this.WorkItem = workItem;
            }

            public string Key { get; }

            public string ActionKey { get; }

            public WorkItem WorkItem { get; }

            public void AddNewCommandStatus(Action<CommandStatusQueryResult> commandStatus) => this.queries.Add(commandStatus);

            public void QueryStatus(CommandStatusQueryResult result)
            {
                foreach (var query in this.queries.ToList())
                {
                    query(result);
                }
            }
        }
    }
}
