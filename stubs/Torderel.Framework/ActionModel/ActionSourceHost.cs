// Stand-in for the vendor framework's action source host: keeps the action sources by key (each triggers the action of
// its own key unless set otherwise).
namespace Torderel.Framework.ActionModel
{
    using System.Collections.Generic;

    public class ActionSourceHost : IActionSourceHost
    {
        private readonly Dictionary<string, IActionSource> sources = new Dictionary<string, IActionSource>();

        public bool IsActive { get; set; }

        /// <summary>The action manager the sources' bindings run and query actions through.</summary>
        [Torderel.Framework.ServiceModel.ServiceDependency]
        public IActionManager ActionManager { get; set; }

        public IActionSource GetActionSource(string key) => key != null && this.sources.TryGetValue(key, out var source) ? source : null;

        public IActionSource AddNewActionSource(string key)
        {
            var source = new Source { Key = key, ActionKey = key, Host = this };
            this.sources[key] = source;
            return source;
        }

        private sealed class Source : IActionSource
        {
            public string Key { get; set; }

            public string ActionKey { get; set; }

            public ActionSourceHost Host { get; set; }

            public void AddNewActionStatusBinding(object control, string controlProperty, string statusProperty)
            {
                var manager = this.Host.ActionManager;
                var target = control.GetType().GetProperty(controlProperty);
                var source = typeof(CommandStatusQueryResult).GetProperty(statusProperty);
                manager.StatusChanged += (sender, e) =>
                {
                    if (e.ActionKey == this.ActionKey)
                    {
                        target.SetValue(control, source.GetValue(e.Status, null), null);
                    }
                };
            }

            public void AddNewActionTargetBinding(object control, string eventName)
            {
                var raised = control.GetType().GetEvent(eventName);
                System.EventHandler run = (sender, e) => (this.Host.ActionManager.GetAction(this.ActionKey) ?? this.Host.ActionManager.AddNewAction(this.ActionKey)).Execute();
                raised.AddEventHandler(control, System.Delegate.CreateDelegate(raised.EventHandlerType, run.Target, run.Method));
            }
        }
    }
}
