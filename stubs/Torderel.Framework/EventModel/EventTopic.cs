// Stand-in for the vendor framework's event broker topic: publications ([EventPublication] events) and subscriptions
// ([EventSubscription] methods) of objects built in the work-item tree. Firing calls each subscription in the
// publication's scope on the thread its ThreadOption names.
namespace Torderel.Framework.EventModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Threading;
    using Torderel.Framework.WorkItemModel;

    public class EventTopic
    {
        private readonly object sync = new object();
        private readonly List<Subscription> subscriptions = new List<Subscription>();
        private readonly List<Publication> publications = new List<Publication>();

        public EventTopic(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        public int SubscriptionCount
        {
            get
            {
                lock (this.sync)
                {
                    return this.subscriptions.Count;
                }
            }
        }

        public void AddSubscription(object subscriber, string handlerMethodName, WorkItem workItem, ThreadOption threadOption)
        {
            var method = subscriber.GetType().GetMethod(handlerMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                throw new ArgumentException("No method " + handlerMethodName + " on " + subscriber.GetType());
            }

            this.AddSubscription(subscriber, method, workItem, threadOption);
        }

        public void AddSubscription(object subscriber, MethodInfo handler, WorkItem workItem, ThreadOption threadOption)
        {
            lock (this.sync)
            {
                if (this.subscriptions.Any(s => s.Subscriber == subscriber && s.Handler == handler))
                {
                    return;
                }

                this.subscriptions.Add(new Subscription(subscriber, handler, workItem, threadOption, SynchronizationContext.Current ?? workItem?.RootWorkItem.MainSynchronizationContext));
            }
        }

        public void RemoveSubscription(object subscriber, string handlerMethodName)
        {
            lock (this.sync)
            {
                this.subscriptions.RemoveAll(s => s.Subscriber == subscriber && s.Handler.Name == handlerMethodName);
            }
        }

        public bool ContainsSubscription(object subscriber, string handlerMethodName)
        {
            lock (this.sync)
            {
                return this.subscriptions.Any(s => s.Subscriber == subscriber && s.Handler.Name == handlerMethodName);
            }
        }

        /// <summary>Hooks the publisher's event so that raising it fires this topic in the given scope.</summary>
        public void AddPublication(object publisher, string eventName, WorkItem workItem, PublicationScope scope)
        {
            var eventInfo = publisher.GetType().GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (eventInfo == null)
            {
                throw new ArgumentException("No event " + eventName + " on " + publisher.GetType());
            }

            lock (this.sync)
            {
                if (this.publications.Any(p => p.Publisher == publisher && p.Event.Name == eventName))
                {
                    return;
                }
            }

            var publication = new Publication(this, publisher, eventInfo, workItem, scope);
            lock (this.sync)
            {
                this.publications.Add(publication);
            }
        }

        public void RemovePublication(object publisher, string eventName)
        {
            List<Publication> removed;
            lock (this.sync)
            {
                removed = this.publications.Where(p => p.Publisher == publisher && p.Event.Name == eventName).ToList();
                this.publications.RemoveAll(removed.Contains);
            }

            removed.ForEach(p => p.Detach());
        }

        /// <summary>Removes every publication and subscription of the object.</summary>
        public void Remove(object item)
        {
            List<Publication> removed;
            lock (this.sync)
            {
                this.subscriptions.RemoveAll(s => s.Subscriber == item);
                removed = this.publications.Where(p => p.Publisher == item).ToList();
                this.publications.RemoveAll(removed.Contains);
            }

            removed.ForEach(p => p.Detach());
        }

        public void Fire(object sender, EventArgs e, WorkItem workItem, PublicationScope scope)
        {
            List<Subscription> targets;
            lock (this.sync)
            {
                targets = this.subscriptions.Where(s => InScope(s.WorkItem, workItem, scope)).ToList();
            }

            var errors = new List<Exception>();
            foreach (var subscription in targets)
            {
                try
                {
                    subscription.Invoke(sender, e);
                }
                catch (Exception ex)
                {
                    errors.Add(ex);
                }
            }

            if (errors.Count == 1)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(errors[0]).Throw();
            }

            if (errors.Count > 1)
            {
                throw new EventTopicException("Subscribers of topic " + this.Name + " failed.", errors);
            }
        }

        private static bool InScope(WorkItem subscriberWorkItem, WorkItem publisherWorkItem, PublicationScope scope)
        {
            switch (scope)
            {
                case PublicationScope.WorkItem:
                    return subscriberWorkItem == publisherWorkItem;
                case PublicationScope.Descendants:
                    for (var item = subscriberWorkItem; item != null; item = item.Parent)
                    {
                        if (item == publisherWorkItem)
                        {
                            return true;
                        }
                    }

                    return false;
                default:
                    return true;
            }
        }

        private sealed class Subscription
        {
            private readonly SynchronizationContext context;

            public Subscription(object subscriber, MethodInfo handler, WorkItem workItem, ThreadOption threadOption, SynchronizationContext context)
            {
                this.Subscriber = subscriber;
                this.Handler = handler;
                this.WorkItem = workItem;
                this.ThreadOption = threadOption;
                this.context = context;
            }

            public object Subscriber { get; }

            public MethodInfo Handler { get; }

            public WorkItem WorkItem { get; }

            public ThreadOption ThreadOption { get; }

            public void Invoke(object sender, EventArgs e)
            {
                var args = this.Handler.GetParameters().Length == 0 ? new object[0] : new[] { sender, e };
                switch (this.ThreadOption)
                {
                    case ThreadOption.BackgroundThread:
                        ThreadPool.QueueUserWorkItem(_ =>
                        {
                            try
                            {
                                this.Call(args);
                            }
                            catch (Exception ex) when (Torderel.Framework.Diagnostics.ExceptionExtensions.IsCatchingAllowed(ex))
                            {
                                // No publisher waits for a background subscriber: its failure is traced.
                                Torderel.Framework.Diagnostics.Tracer.Error("Torderel.Framework.EventModel", ex);
                            }
                        });
                        break;
                    case ThreadOption.UserInterface:
                        var form = this.context == null && System.Windows.Forms.Application.OpenForms.Count > 0 ? System.Windows.Forms.Application.OpenForms[0] : null;
                        if (form != null && form.InvokeRequired)
                        {
                            // No context was current at subscription: the UI thread is the one of the program's open form.
                            form.Invoke(new Action(() => this.Call(args)));
                        }
                        else if (this.context == null || this.context == SynchronizationContext.Current)
                        {
                            this.Call(args);
                        }
                        else
                        {
                            Exception error = null;
                            this.context.Send(_ =>
                            {
                                try
                                {
                                    this.Call(args);
                                }
                                catch (Exception ex)
                                {
                                    error = ex;
                                }
                            }, null);
                            if (error != null)
                            {
                                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
                            }
                        }

                        break;
                    default:
                        this.Call(args);
                        break;
                }
            }

            private void Call(object[] args)
            {
                try
                {
                    this.Handler.Invoke(this.Subscriber, args);
                }
                catch (TargetInvocationException ex) when (ex.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }

        private sealed class Publication
        {
            private static readonly MethodInfo FireMethod = typeof(Publication).GetMethod(nameof(OnRaised), BindingFlags.Instance | BindingFlags.NonPublic);
            private readonly EventTopic topic;
            private readonly WorkItem workItem;
            private readonly PublicationScope scope;
            private readonly Delegate handler;

            public Publication(EventTopic topic, object publisher, EventInfo eventInfo, WorkItem workItem, PublicationScope scope)
            {
                this.topic = topic;
                this.Publisher = publisher;
                this.Event = eventInfo;
                this.workItem = workItem;
                this.scope = scope;

                // A handler of the event's own delegate type that passes (sender, e) on to the topic.
                var invoke = eventInfo.EventHandlerType.GetMethod("Invoke");
                var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
                var sender = parameters.Length > 0 ? (Expression)Expression.Convert(parameters[0], typeof(object)) : Expression.Constant(publisher, typeof(object));
                var args = parameters.Length > 1 ? (Expression)Expression.TypeAs(parameters[1], typeof(EventArgs)) : Expression.Constant(EventArgs.Empty, typeof(EventArgs));
                var body = Expression.Call(Expression.Constant(this), FireMethod, sender, args);
                this.handler = Expression.Lambda(eventInfo.EventHandlerType, body, parameters).Compile();
                eventInfo.GetAddMethod(true).Invoke(publisher, new object[] { this.handler });
            }

            public object Publisher { get; }

            public EventInfo Event { get; }

            public void Detach() => this.Event.GetRemoveMethod(true).Invoke(this.Publisher, new object[] { this.handler });

            private void OnRaised(object sender, EventArgs e) => this.topic.Fire(sender, e, this.workItem, this.scope);
        }
    }
}
