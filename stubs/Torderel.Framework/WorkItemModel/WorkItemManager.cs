// Stand-in for the vendor framework's work item manager.
namespace Torderel.Framework.WorkItemModel
{
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.Collections;
    using Torderel.Framework.ServiceModel;

    internal sealed class WorkItemManager : IWorkItemManager
    {
        private readonly Dictionary<string, Registration> registrations = new Dictionary<string, Registration>(StringComparer.Ordinal);
        private readonly ITypeCatalog typeCatalog;

        public WorkItemManager([ServiceDependency] ITypeCatalog typeCatalog)
        {
            this.typeCatalog = typeCatalog;
        }

        public T GetWorkItem<T>(WorkItem parent) where T : class => (T)this.GetWorkItem(parent, typeof(T).FullName, typeof(T));

        public object GetWorkItem(WorkItem parent, string key) => this.GetWorkItem(parent, key, null);

        public WorkItem GetWorkItem(WorkItem parent, Type workItemType) => (WorkItem)this.GetWorkItem(parent, workItemType.FullName, workItemType);

        public void Register(string key, Type workItemType, bool singleton)
        {
            lock (this.registrations)
            {
                this.registrations[key] = new Registration { Type = workItemType, Singleton = singleton };
            }
        }

        private object GetWorkItem(WorkItem parent, string key, Type requested)
        {
            Registration registration;
            lock (this.registrations)
            {
                this.registrations.TryGetValue(key, out registration);
            }

            if (registration == null)
            {
                // Not registered with [WorkItem]: a work item class of that name (or contract) in the type catalog.
                requested = requested == null || requested.IsAbstract ? this.typeCatalog?.GetRegisteredType(key) ?? requested : requested;
                if (requested == null || requested.IsAbstract || !typeof(WorkItem).IsAssignableFrom(requested))
                {
                    throw new InvalidOperationException("No work item is registered for " + key + ".");
                }

                registration = new Registration { Type = requested };
            }

            lock (registration)
            {
                if (registration.Singleton && registration.Instance != null && registration.Instance.Status != WorkItemStatus.Terminated)
                {
                    return registration.Instance;
                }

                var workItem = parent.WorkItems.AddNew(registration.Type);
                if (registration.Singleton)
                {
                    registration.Instance = workItem;
                }

                return workItem;
            }
        }

        private sealed class Registration
        {
            public Type Type;
            public bool Singleton;
            public WorkItem Instance;
        }
    }
}
