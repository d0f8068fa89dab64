// Stand-in for the vendor framework's work item: a node of the program's work-item tree with its services, items,
// child work items and state. Objects built through a work item get their [ServiceDependency], [Dependency],
// [CreateNew] and [State] members filled from the work item and its parent chain, and their [EventPublication],
// [EventSubscription] and [StateChanged] members wired to the tree's event broker.
namespace Torderel.Framework.WorkItemModel
{
    using System;
    using System.Threading;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.StateModel;

    public class WorkItem : IDisposable
    {
        private readonly EventTopicCollection eventTopics = new EventTopicCollection();
        private readonly EventTopicCollection stateTopics = new EventTopicCollection();
        private SynchronizationContext mainSynchronizationContext;
        private bool runStarted;

        public WorkItem()
        {
            this.Services = new ServiceCollection(this);
            this.Items = new ManagedObjectCollection<object>(this);
            this.WorkItems = new ManagedObjectCollection<WorkItem>(this);
            this.State = new State();
            this.RemoteServices = new Torderel.Framework.RemoteServiceModel.RemoteServiceCollection(this);
            this.State.StateChanged += this.OnStateValueChanged;
            this.mainSynchronizationContext = SynchronizationContext.Current;
        }

        public event EventHandler RunStarted;

        public event EventHandler Activated;

        public event EventHandler Deactivated;

        public event EventHandler Terminating;

        public event EventHandler Terminated;

        public string ID { get; set; }

        public WorkItem Parent { get; set; }

        public WorkItem RootWorkItem => this.Parent == null ? this : this.Parent.RootWorkItem;

        public ServiceCollection Services { get; }

        /// <summary>The services, for lookups that fail where a service is missing (Get&lt;T&gt;(true)).</summary>
        public ServiceCollection ServicesOrFail => this.Services;

        public ManagedObjectCollection<object> Items { get; }

        public ManagedObjectCollection<WorkItem> WorkItems { get; }

        public State State { get; }

        /// <summary>Services of other processes (or of this one, where registered with [RemoteService]).</summary>
        public Torderel.Framework.RemoteServiceModel.RemoteServiceCollection RemoteServices { get; }

        public WorkItemStatus Status { get; private set; } = WorkItemStatus.Inactive;

        /// <summary>A work item whose run goes on in OnRunStartedAsync: Run makes it Running (Activate keeps that) until
        /// it is terminated.</summary>
        public bool SupportsAsyncRun { get; set; }

        /// <summary>The event broker's topics; one set for the whole tree, kept at the root.</summary>
        public EventTopicCollection EventTopics => this.RootWorkItem.eventTopics;

        /// <summary>The UI thread's context that ThreadOption.UserInterface handlers run on.</summary>
        public SynchronizationContext MainSynchronizationContext
        {
            get => this.Parent == null ? this.mainSynchronizationContext : this.RootWorkItem.MainSynchronizationContext;
            set => this.RootWorkItem.mainSynchronizationContext = value;
        }

        public void Run()
        {
            this.ThrowIfTerminated();
            if (this.Status == WorkItemStatus.Inactive)
            {
                this.Status = this.SupportsAsyncRun ? WorkItemStatus.Running : WorkItemStatus.Active;
            }

            if (!this.runStarted)
            {
                this.runStarted = true;
                this.OnRunStarted();
                if (this.GetType().GetMethod(nameof(this.OnRunStartedAsync), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).DeclaringType != typeof(WorkItem))
                {
                    // The work of OnRunStartedAsync runs on a thread-pool thread once Run has returned.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            this.OnRunStartedAsync();
                        }
                        catch (Exception ex) when (Torderel.Framework.Diagnostics.ExceptionExtensions.IsCatchingAllowed(ex))
                        {
                            Torderel.Framework.Diagnostics.Tracer.Error("Torderel.Framework.WorkItem", ex);
                        }
                    });
                }
            }
        }

        public void Activate()
        {
            this.ThrowIfTerminated();
            if (this.Status != WorkItemStatus.Running)
            {
                this.Status = WorkItemStatus.Active;
            }

            this.OnActivated();
        }

        public void Deactivate()
        {
            if (this.Status != WorkItemStatus.Active)
            {
                return;
            }

            this.Status = WorkItemStatus.Inactive;
            this.OnDeactivated();
        }

        /// <summary>Terminates the child work items, unwires the items' events, and leaves the parent.</summary>
        public void Terminate()
        {
            var terminating = new System.ComponentModel.CancelEventArgs();
            if (this.Status != WorkItemStatus.Terminated)
            {
                this.OnTerminating(terminating);
                if (terminating.Cancel)
                {
                    return;
                }
            }

            if (this.Status == WorkItemStatus.Terminated)
            {
                return;
            }

            this.Status = WorkItemStatus.Terminating;
            this.OnTerminating();

            // The built services go first: one may use the child work items and items as it is torn down.
            foreach (var service in this.Services.BuiltServices)
            {
                this.TearDown(service);
            }

            foreach (var child in this.WorkItems)
            {
                child.Value.Terminate();
            }

            foreach (var item in this.Items)
            {
                this.TearDown(item.Value);
            }

            Builder.TearDown(this, this);
            this.Status = WorkItemStatus.Terminated;
            this.Parent?.WorkItems.Remove(this);
            this.Dispose(true);
            this.OnTerminated();
        }

        public void Dispose()
        {
            this.Terminate();
            GC.SuppressFinalize(this);
        }

        /// <summary>Called first when the work item terminates; setting Cancel keeps it running.</summary>
        protected virtual void OnTerminating(System.ComponentModel.CancelEventArgs args)
        {
        }

        /// <summary>Releases what a derived work item holds; called once, when the work item is terminated.</summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.OnDisposed();
            }
        }

        /// <summary>Called when the work item is disposed (terminated).</summary>
        protected virtual void OnDisposed()
        {
        }

        /// <summary>Builds an object of the type through this work item (constructor and member injection, events).</summary>
        public object BuildNew(Type typeToBuild) => Builder.BuildNew(this, typeToBuild);

        public object BuildNew(Type typeToBuild, string id) => Builder.BuildNew(this, typeToBuild, id);

        /// <summary>Injects the dependencies of an existing object and wires its events (once per object).</summary>
        public object BuildUp(object item) => Builder.BuildUp(this, item);

        public object BuildUp(object item, string id) => Builder.BuildUp(this, item, id);

        /// <summary>Called once the work item's dependencies are in place (after it was built up under its id).</summary>
        public virtual void OnBuiltUp(string id)
        {
        }

        internal void TearDown(object item)
        {
            if (item is WorkItem child && child != this)
            {
                child.Terminate();
                return;
            }

            Builder.TearDown(this, item);
        }

        internal void SetParent(WorkItem parent) => this.Parent = parent;

        internal EventTopicCollection StateTopics => this.stateTopics;

        internal void NotifyBuiltUp()
        {
            this.OnBuiltUp(this.ID);
            this.OnInitialized();
        }

        /// <summary>Called after OnBuiltUp.</summary>
        protected virtual void OnInitialized()
        {
        }

        protected virtual void OnRunStarted() => this.RunStarted?.Invoke(this, EventArgs.Empty);

        /// <summary>Runs on a thread-pool thread after OnRunStarted, where a work item overrides it.</summary>
        protected virtual void OnRunStartedAsync()
        {
        }

        protected virtual void OnActivated() => this.Activated?.Invoke(this, EventArgs.Empty);

        protected virtual void OnDeactivated() => this.Deactivated?.Invoke(this, EventArgs.Empty);

        protected virtual void OnTerminating() => this.Terminating?.Invoke(this, EventArgs.Empty);

        protected virtual void OnTerminated() => this.Terminated?.Invoke(this, EventArgs.Empty);

        private void ThrowIfTerminated()
        {
            if (this.Status == WorkItemStatus.Terminated)
            {
                throw new InvalidOperationException("The work item " + this.ID + " is terminated.");
            }
        }

        private void OnStateValueChanged(object sender, StateChangedEventArgs e)
        {
            if (e.Key != null && this.stateTopics.Contains(e.Key))
            {
                this.stateTopics.Get(e.Key).Fire(this, e, this, PublicationScope.Global);
            }
        }
    }
}
