// Stand-in for the vendor framework's action manager. An action's targets and statuses are those registered under its
// key in the active contexts of all levels; Execute runs every target's commands, a status query starts visible and
// enabled and lets each status change it.
namespace Torderel.Framework.ActionModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Torderel.Framework.WorkItemModel;

    public class ActionManager : IActionManager
    {
        private readonly Dictionary<string, Action> actions = new Dictionary<string, Action>();
        private readonly Dictionary<string, ActionContextLevel> levels = new Dictionary<string, ActionContextLevel>();
        private readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, IActionContext> contextsOf = new System.Runtime.CompilerServices.ConditionalWeakTable<object, IActionContext>();

        public event EventHandler<ActionStatusEventArgs> StatusChanged;

        public IAction GetAction(string key) => key != null && this.actions.TryGetValue(key, out var action) ? action : null;

        public IAction AddNewAction(string key)
        {
            var action = new Action(this, key);
            this.actions[key] = action;
            return action;
        }

        public IActionContextLevel GetActionContextLevel(string name) => name != null && this.levels.TryGetValue(name, out var level) ? level : null;

        public IActionContextLevel AddNewActionContextLevel(string name)
        {
            var level = new ActionContextLevel(name);
            this.levels[name] = level;
            return level;
        }

        // Routes are found when an action runs, from the contexts active then: nothing to rebuild here.
        public void UpdateActionTargetRoutes(WorkItem workItem)
        {
        }

        public void UpdateActionStatusRoutes(WorkItem workItem)
        {
        }

        public void QueryStatus()
        {
            foreach (var action in this.actions.Values.ToList())
            {
                this.StatusChanged?.Invoke(this, new ActionStatusEventArgs(action.Key, action.QueryStatus()));
            }
        }

        public void QueryStatus(IAction action)
        {
            this.StatusChanged?.Invoke(this, new ActionStatusEventArgs(action.Key, action.QueryStatus()));
        }

        public void QueryStatus(object actionContext)
        {
            if (actionContext == null || !this.contextsOf.TryGetValue(actionContext, out var context))
            {
                return;
            }

            foreach (var key in context.ActionStatuses.Select(s => s.ActionKey).Distinct().ToList())
            {
                if (this.actions.TryGetValue(key, out var action))
                {
                    this.QueryStatus(action);
                }
            }
        }

        public IActionSourceHost AddNewActionSourceHost(string key, WorkItem workItem)
        {
            var host = new ActionSourceHost();
            workItem.Items.Add(host, key);
            workItem.Services.Add<IActionSourceHost>(host);
            return host;
        }

        /// <summary>Activates (or deactivates) an object marked [ActionContext]: on first use its [ActionTarget] and
        /// [ActionStatus] methods become a context of its level, with the sender as their work item.</summary>
        [Torderel.Framework.EventModel.EventSubscription("topic://IActionManager/ActivateActionContext")]
        public void OnActivateActionContext(object sender, ActionContextEventArgs e)
        {
            var owner = e?.ActionContext;
            var marker = owner?.GetType().GetCustomAttributes(typeof(ActionContextAttribute), true).Cast<ActionContextAttribute>().FirstOrDefault();
            if (marker == null)
            {
                return;
            }

            var level = this.GetActionContextLevel(marker.Level) ?? this.AddNewActionContextLevel(marker.Level);
            if (!this.contextsOf.TryGetValue(owner, out var context))
            {
                context = level.AddNewActionContext(owner.GetType().FullName + "#" + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(owner));
                var workItem = sender as WorkItem;
                foreach (var method in owner.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                {
                    foreach (ActionTargetAttribute target in method.GetCustomAttributes(typeof(ActionTargetAttribute), true))
                    {
                        var invoked = method;
                        context.AddNewActionTarget(method.Name + ":" + target.ActionKey, target.ActionKey, workItem).AddNewCommand(() => invoked.Invoke(owner, null));
                    }

                    foreach (ActionStatusAttribute status in method.GetCustomAttributes(typeof(ActionStatusAttribute), true))
                    {
                        var invoked = method;
                        context.AddNewActionStatus(method.Name + ":" + status.ActionKey, status.ActionKey, workItem).AddNewCommandStatus(r => invoked.Invoke(owner, new object[] { r }));
                    }
                }

                this.contextsOf.Add(owner, context);
            }

            if (!e.Activate)
            {
                context.Deactivate();
                return;
            }

            if (e.Exclusive)
            {
                foreach (var other in level.ActionContexts.Where(c => c != context).ToList())
                {
                    other.Deactivate();
                }
            }

            context.Activate();
        }

        private IEnumerable<IActionContext> ActiveContexts => this.levels.Values.SelectMany(l => l.ActionContexts).Where(c => c.IsActive);

        private sealed class Action : IAction
        {
            private readonly ActionManager manager;

            public Action(ActionManager manager, string key)
            {
                this.manager = manager;
                this.Key = key;
            }

            public string Key { get; }

            public void Execute()
            {
                foreach (var target in this.manager.ActiveContexts.SelectMany(c => c.ActionTargets).Where(t => t.ActionKey == this.Key).ToList())
                {
                    target.Execute();
                }
            }

            public CommandStatusQueryResult QueryStatus()
            {
                var result = new CommandStatusQueryResult();
                foreach (var status in this.manager.ActiveContexts.SelectMany(c => c.ActionStatuses).Where(s => s.ActionKey == this.Key).ToList())
                {
                    status.QueryStatus(result);
                }

                return result;
            }
        }
    }
}
