// Stand-in for the vendor framework's service collection of a work item: services registered by type, looked up in
// the work item and then up its parent chain. Types registered "on demand" (the plug-in manager's [Service] types)
// are built through the owning work item the first time they are asked for. The root work item answers the framework's
// own services (messaging, plug-ins, type catalog, work items, connections, ...) from FrameworkServices. Enumerated, it
// gives this work item's registrations: the service type and its object (null for an on-demand one not yet built).
namespace Torderel.Framework.WorkItemModel
{
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.ServiceModel;

    public class ServiceCollection : IEnumerable<KeyValuePair<Type, object>>
    {
        private readonly object sync = new object();
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private readonly Dictionary<Type, Type> onDemand = new Dictionary<Type, Type>();
        private readonly WorkItem owner;

        public ServiceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public IEnumerator<KeyValuePair<Type, object>> GetEnumerator()
        {
            var registrations = new List<KeyValuePair<Type, object>>();
            lock (this.sync)
            {
                registrations.AddRange(this.services);
                foreach (var type in this.onDemand.Keys)
                {
                    if (!this.services.ContainsKey(type))
                    {
                        registrations.Add(new KeyValuePair<Type, object>(type, null));
                    }
                }
            }

            return registrations.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();

        /// <summary>The registered service types of this work item (not its parents).</summary>
        public IEnumerable<Type> RegisteredTypes
        {
            get
            {
                lock (this.sync)
                {
                    var types = new List<Type>(this.services.Keys);
                    types.AddRange(this.onDemand.Keys);
                    return types;
                }
            }
        }

        /// <summary>The service objects of this work item built so far (not its parents').</summary>
        internal IEnumerable<object> BuiltServices
        {
            get
            {
                lock (this.sync)
                {
                    return new List<object>(this.services.Values);
                }
            }
        }

        public TService Get<TService>() => (TService)this.Get(typeof(TService), false);

        public TService Get<TService>(bool throwException) => (TService)this.Get(typeof(TService), throwException);

        public object Get(Type serviceType) => this.Get(serviceType, false);

        public object Get(Type serviceType, bool throwException)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException(nameof(serviceType));
            }

            for (var workItem = this.owner; workItem != null; workItem = workItem.Parent)
            {
                var found = workItem.Services.GetLocal(serviceType);
                if (found != null)
                {
                    return found;
                }

                // A work item answers for itself where its type is asked for ([ServiceDependency] WorkItem ...).
                if (serviceType.IsInstanceOfType(workItem) && typeof(WorkItem).IsAssignableFrom(serviceType))
                {
                    return workItem;
                }

                if (workItem.Parent == null)
                {
                    var core = FrameworkServices.Get(workItem, serviceType);
                    if (core != null)
                    {
                        return core;
                    }
                }
            }

            if (throwException)
            {
                throw new ServiceMissingException(serviceType);
            }

            return null;
        }

        public bool Contains<TService>() => this.Contains(typeof(TService));

        public bool Contains(Type serviceType)
        {
            lock (this.sync)
            {
                return this.services.ContainsKey(serviceType) || this.onDemand.ContainsKey(serviceType);
            }
        }

        public bool ContainsLocal(Type serviceType) => this.Contains(serviceType);

        public void Add<TService>(TService service) => this.Add(typeof(TService), service);

        public void Add(Type serviceType, object service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            lock (this.sync)
            {
                if (this.services.ContainsKey(serviceType))
                {
                    throw new ArgumentException("A service of type " + serviceType + " is already registered.");
                }

                this.onDemand.Remove(serviceType);
                this.services.Add(serviceType, service);
            }

            this.owner.BuildUp(service);
        }

        public TService AddNew<TService>() => (TService)this.AddNew(typeof(TService), typeof(TService));

        public TRegisterAs AddNew<TService, TRegisterAs>() where TService : TRegisterAs => (TRegisterAs)this.AddNew(typeof(TService), typeof(TRegisterAs));

        public object AddNew(Type serviceType) => this.AddNew(serviceType, serviceType);

        public object AddNew(Type serviceType, Type registerAs)
        {
            var service = this.owner.BuildNew(serviceType);
            lock (this.sync)
            {
                this.onDemand.Remove(registerAs);
                this.services[registerAs] = service;
            }

            return service;
        }

        public void AddOnDemand<TService>() => this.AddOnDemand(typeof(TService), typeof(TService));

        public void AddOnDemand<TService, TRegisterAs>() => this.AddOnDemand(typeof(TService), typeof(TRegisterAs));

        public void AddOnDemand(Type serviceType, Type registerAs)
        {
            lock (this.sync)
            {
                if (!this.services.ContainsKey(registerAs))
                {
                    this.onDemand[registerAs] = serviceType;
                }
            }
        }

        /// <summary>Makes the object resolvable as a service of the type in this work item (no build-up: it is one
        /// already); the key given back takes it out again.</summary>
        public Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey RegisterDependency(Type type, object value)
        {
            lock (this.sync)
            {
                this.onDemand.Remove(type);
                this.services[type] = value;
            }

            return new Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey(type, null);
        }

        public void UnregisterDependency(Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey key) => this.Remove(key.Type);

        public void Remove<TService>() => this.Remove(typeof(TService));

        public void Remove(Type serviceType)
        {
            lock (this.sync)
            {
                this.services.Remove(serviceType);
                this.onDemand.Remove(serviceType);
            }
        }

        private object GetLocal(Type serviceType)
        {
            Type toBuild;
            lock (this.sync)
            {
                if (this.services.TryGetValue(serviceType, out var service))
                {
                    return service;
                }

                if (!this.onDemand.TryGetValue(serviceType, out toBuild))
                {
                    return null;
                }

                this.onDemand.Remove(serviceType);
            }

            // Several interfaces can be served by one class: reuse the instance already built for another of them.
            object built = null;
            lock (this.sync)
            {
                foreach (var existing in this.services.Values)
                {
                    if (existing.GetType() == toBuild)
                    {
                        built = existing;
                        break;
                    }
                }
            }

            if (built == null)
            {
                try
                {
                    // registered as soon as it is made: its build-up (OnBuiltUp) may ask for it
                    built = Torderel.Framework.ObjectBuilder.Builder.BuildNew(this.owner, toBuild, null, created =>
                    {
                        lock (this.sync)
                        {
                            this.services[serviceType] = created;
                        }
                    });
                }
                catch
                {
                    lock (this.sync)
                    {
                        this.services.Remove(serviceType);
                        this.onDemand[serviceType] = toBuild;
                    }

                    throw;
                }
            }

            lock (this.sync)
            {
                if (this.services.TryGetValue(serviceType, out var raced))
                {
                    return raced;
                }

                this.services[serviceType] = built;
            }

            return built;
        }
    }
}
