// Stand-in for the framework's service collection: services by the type they are registered as, looked up from a work
// item up to the root; AddNew builds a service, filling [ServiceDependency] constructor parameters and properties.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Torderel.Framework.ServiceModel;

namespace Torderel.Framework.WorkItemModel
{
    public class ServiceCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public ServiceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public void Add(Type serviceType, object service)
        {
            services[serviceType] = service;
        }

        public void Add<TService>(TService service)
        {
            Add(typeof(TService), service);
        }

        public bool Contains(Type serviceType)
        {
            return Get(serviceType) != null;
        }

        public object AddNew(Type implementationType, Type registerAs)
        {
            var constructor = implementationType.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var arguments = constructor.GetParameters().Select(p => Get(p.ParameterType, true)).ToArray();
            var service = constructor.Invoke(arguments);
            Add(registerAs, service);
            foreach (var property in implementationType.GetProperties().Where(p => p.CanWrite && p.GetCustomAttribute<ServiceDependencyAttribute>() != null))
            {
                property.SetValue(service, Get(property.PropertyType, true));
            }
            return service;
        }

        public object Get(Type serviceType, bool ensureExists = false)
        {
            for (var workItem = owner; workItem != null; workItem = workItem.Parent)
            {
                if (workItem.Services.services.TryGetValue(serviceType, out var service))
                {
                    return service;
                }
            }
            if (ensureExists)
            {
                throw new InvalidOperationException($"The service {serviceType} is not registered.");
            }
            return null;
        }

        public T Get<T>()
        {
            return (T)Get(typeof(T));
        }

        public T Get<T>(bool ensureExists)
        {
            return (T)Get(typeof(T), ensureExists);
        }
    }
}
