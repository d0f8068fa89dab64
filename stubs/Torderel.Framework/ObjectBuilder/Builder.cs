// Stand-in for the vendor framework's object builder: builds objects by reflection for a work item and fills their
// injection points from the work item and its parent chain.
namespace Torderel.Framework.ObjectBuilder
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.StateModel;
    using Torderel.Framework.WorkItemModel;

    internal static class Builder
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        /// <summary>Calls the object's [OnSectionAddedFilteredByType] handlers for each configuration context that holds a
        /// section of their type (sender: the configuration manager).</summary>
        private static void NotifySectionsAdded(WorkItem context, object item)
        {
            var handlers = Hierarchy(item.GetType()).SelectMany(t => t.GetMethods(Members))
                .SelectMany(m => m.GetCustomAttributes(typeof(Torderel.Framework.ConfigurationModel.OnSectionAddedFilteredByTypeAttribute), true)
                    .Cast<Torderel.Framework.ConfigurationModel.OnSectionAddedFilteredByTypeAttribute>().Select(a => new { Method = m, a.SectionType }))
                .ToList();
            if (handlers.Count == 0)
            {
                return;
            }

            var configuration = context.Services.Get<Torderel.Framework.ConfigurationModel.IConfigurationManager>(true);
            var tryRead = typeof(Torderel.Framework.ConfigurationModel.IConfigurationManager).GetMethods()
                .Single(m => m.Name == "TryRead" && m.GetParameters().Length == 2 && m.GetParameters()[1].ParameterType == typeof(Torderel.Framework.ConfigurationModel.IConfigurationContext));
            foreach (var configurationContext in configuration.ConfigurationContexts)
            {
                foreach (var handler in handlers)
                {
                    var arguments = new object[] { null, configurationContext };
                    if ((bool)tryRead.MakeGenericMethod(handler.SectionType).Invoke(configuration, arguments))
                    {
                        handler.Method.Invoke(item, new object[] { configuration, new Torderel.Framework.ConfigurationModel.SectionAddedEventArgs(configurationContext) });
                    }
                }
            }
        }

        private static readonly ConditionalWeakTable<object, WorkItem> Built = new ConditionalWeakTable<object, WorkItem>();

        public static object BuildNew(WorkItem context, Type type, string id = null) => BuildNew(context, type, id, null);

        /// <summary>Builds the type; <paramref name="created"/> gets the new object before its members are injected and
        /// it is told it is built (a service registers itself there, so that what it builds up may ask for it).</summary>
        public static object BuildNew(WorkItem context, Type type, string id, Action<object> created)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            if (type.IsAbstract || type.IsInterface)
            {
                throw new ArgumentException("The type " + type + " can not be built: it is abstract.");
            }

            var constructor = ChooseConstructor(type);
            var arguments = constructor.GetParameters().Select(p => ResolveParameter(context, p)).ToArray();
            object item;
            try
            {
                item = constructor.Invoke(arguments);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }

            created?.Invoke(item);
            if (item is WorkItem child && child.Parent == null && child != context)
            {
                child.SetParent(context);
                return BuildUp(child, child, id);
            }

            return BuildUp(context, item, id);
        }

        public static object BuildUp(WorkItem context, object item, string id = null)
        {
            if (item == null)
            {
                return null;
            }

            lock (Built)
            {
                if (Built.TryGetValue(item, out _))
                {
                    return item;
                }

                Built.Add(item, context);
            }

            // A work item is built up in its own context, so that its members resolve from its own services first.
            if (item is WorkItem workItem && workItem.Parent != null && workItem != context)
            {
                context = workItem;
            }

            foreach (var type in Hierarchy(item.GetType()))
            {
                foreach (var property in type.GetProperties(Members))
                {
                    if (property.GetIndexParameters().Length > 0 || property.GetSetMethod(true) == null)
                    {
                        continue;
                    }

                    if (TryResolveMember(context, property, property.PropertyType, property.Name, out var value))
                    {
                        property.SetValue(item, value, null);
                    }
                }

                foreach (var field in type.GetFields(Members))
                {
                    if (TryResolveMember(context, field, field.FieldType, field.Name, out var value))
                    {
                        field.SetValue(item, value);
                    }
                }
            }

            foreach (var type in Hierarchy(item.GetType()))
            {
                foreach (var eventInfo in type.GetEvents(Members))
                {
                    foreach (EventPublicationAttribute publication in eventInfo.GetCustomAttributes(typeof(EventPublicationAttribute), true))
                    {
                        context.EventTopics.Get(publication.Topic).AddPublication(item, eventInfo.Name, context, publication.Scope);
                    }
                }

                foreach (var method in type.GetMethods(Members))
                {
                    foreach (EventSubscriptionAttribute subscription in method.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                    {
                        context.EventTopics.Get(subscription.Topic).AddSubscription(item, method, context, subscription.ThreadOption);
                    }

                    foreach (StateChangedAttribute stateChanged in method.GetCustomAttributes(typeof(StateChangedAttribute), true))
                    {
                        context.StateTopics.Get(stateChanged.Key).AddSubscription(item, method, context, stateChanged.ThreadOption);
                    }
                }
            }

            NotifySectionsAdded(context, item);

            if (item is WorkItem built)
            {
                built.ID = built.ID ?? id ?? Guid.NewGuid().ToString();
                built.NotifyBuiltUp();
            }
            else if (item is IBuilderAware aware)
            {
                aware.OnBuiltUp(id);
            }

            return item;
        }

        /// <summary>Unwires the object's publications and subscriptions.</summary>
        public static void TearDown(WorkItem context, object item)
        {
            foreach (var topic in context.EventTopics.All)
            {
                topic.Remove(item);
            }

            WorkItem owner;
            lock (Built)
            {
                if (!Built.TryGetValue(item, out owner))
                {
                    return;
                }

                Built.Remove(item);
            }

            (item as IBuilderAware)?.OnTearingDown();

            foreach (var topic in owner.StateTopics.All)
            {
                topic.Remove(item);
            }
        }

        private static IEnumerable<Type> Hierarchy(Type type)
        {
            // The classes of .NET itself (Control, Component, ...) carry no injection points: they are not searched.
            for (var current = type; current != null && !IsFrameworkClass(current); current = current.BaseType)
            {
                yield return current;
            }
        }

        private static bool IsFrameworkClass(Type type)
        {
            var name = type.Assembly.GetName().Name;
            return type == typeof(object) || name == "mscorlib" || name == "netstandard" || name.StartsWith("System", StringComparison.Ordinal)
                || name.StartsWith("Microsoft.", StringComparison.Ordinal) || name.StartsWith("Presentation", StringComparison.Ordinal) || name == "WindowsBase";
        }

        private static ConstructorInfo ChooseConstructor(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var marked = constructors.FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), false));
            if (marked != null)
            {
                return marked;
            }

            var publicOnes = constructors.Where(c => c.IsPublic).ToArray();
            var chosen = publicOnes.FirstOrDefault(c => c.GetParameters().Length == 0)
                ?? publicOnes.OrderByDescending(c => c.GetParameters().Length).FirstOrDefault()
                ?? constructors.FirstOrDefault(c => c.GetParameters().Length == 0);
            if (chosen == null)
            {
                throw new ArgumentException("The type " + type + " has no constructor the builder can use.");
            }

            return chosen;
        }

        private static object ResolveParameter(WorkItem context, ParameterInfo parameter)
        {
            if (TryResolveMember(context, parameter, parameter.ParameterType, parameter.Name, out var value))
            {
                return value;
            }

            // An unmarked parameter gets the work item, a registered service of its type, or its default.
            var type = parameter.ParameterType;
            var service = context.Services.Get(type, false);
            if (service != null)
            {
                return service;
            }

            if (parameter.HasDefaultValue)
            {
                return parameter.DefaultValue;
            }

            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        private static bool TryResolveMember(WorkItem context, ICustomAttributeProvider member, Type type, string name, out object value)
        {
            var serviceDependency = (ServiceDependencyAttribute)member.GetCustomAttributes(typeof(ServiceDependencyAttribute), true).FirstOrDefault();
            if (serviceDependency != null)
            {
                value = context.Services.Get(serviceDependency.Type ?? type, serviceDependency.Required);
                return true;
            }

            var configurationDependency = (Torderel.Framework.ConfigurationModel.ConfigurationDependencyAttribute)member.GetCustomAttributes(typeof(Torderel.Framework.ConfigurationModel.ConfigurationDependencyAttribute), true).FirstOrDefault();
            if (configurationDependency != null)
            {
                value = ResolveConfiguration(context, configurationDependency, type);
                return true;
            }

            if (member.IsDefined(typeof(CreateNewAttribute), true))
            {
                value = BuildNew(context, type);
                if (value is WorkItem child)
                {
                    context.WorkItems.Add(child);
                }
                else
                {
                    context.Items.Add(value);
                }

                return true;
            }

            var dependency = (DependencyAttribute)member.GetCustomAttributes(typeof(DependencyAttribute), true).FirstOrDefault();
            if (dependency != null)
            {
                value = ResolveDependency(context, dependency, type);
                return true;
            }

            var state = (StateAttribute)member.GetCustomAttributes(typeof(StateAttribute), true).FirstOrDefault();
            if (state != null)
            {
                value = context.State[state.Key ?? name];
                if (value == null && type.IsValueType)
                {
                    value = Activator.CreateInstance(type);
                }

                return true;
            }

            value = null;
            return false;
        }

        /// <summary>The configuration of the dependency's type from the first configuration context that holds one; where none
        /// does, by its NotPresentBehavior a new one, null, or a DependencyMissingException.</summary>
        private static object ResolveConfiguration(WorkItem context, Torderel.Framework.ConfigurationModel.ConfigurationDependencyAttribute dependency, Type type)
        {
            var configurationType = dependency.ConfigurationType ?? type;
            var configuration = context.Services.Get<Torderel.Framework.ConfigurationModel.IConfigurationManager>(true);
            var tryRead = typeof(Torderel.Framework.ConfigurationModel.IConfigurationManager).GetMethods()
                .Single(m => m.Name == "TryRead" && m.GetParameters().Length == 2 && m.GetParameters()[1].ParameterType == typeof(Torderel.Framework.ConfigurationModel.IConfigurationContext))
                .MakeGenericMethod(configurationType);
            foreach (var configurationContext in configuration.ConfigurationContexts)
            {
                var arguments = new object[] { null, configurationContext };
                if ((bool)tryRead.Invoke(configuration, arguments))
                {
                    return arguments[0];
                }
            }

            switch (dependency.NotPresentBehavior)
            {
                case NotPresentBehavior.Throw:
                    throw new DependencyMissingException("No configuration " + configurationType + " is stored.");
                case NotPresentBehavior.CreateNew:
                    return Activator.CreateInstance(configurationType);
                default:
                    return null;
            }
        }

        private static object ResolveDependency(WorkItem context, DependencyAttribute dependency, Type type)
        {
            for (var workItem = context; workItem != null; workItem = workItem.Parent)
            {
                if (workItem.Items.TryGetDependency(type, dependency.Name, out var found))
                {
                    return found;
                }

                if (dependency.Name == null)
                {
                    var byType = workItem.Items.FindByType(type).FirstOrDefault();
                    if (byType != null)
                    {
                        return byType;
                    }
                }
            }

            if (dependency.Name == null)
            {
                var service = context.Services.Get(type, false);
                if (service != null)
                {
                    return service;
                }
            }

            switch (dependency.NotPresentBehavior)
            {
                case NotPresentBehavior.Throw:
                    throw new DependencyMissingException("No dependency " + (dependency.Name ?? type.ToString()) + " is registered.");
                case NotPresentBehavior.CreateNew:
                    var created = BuildNew(context, dependency.CreateType ?? type);
                    context.Items.Add(created);
                    if (dependency.Name != null)
                    {
                        context.Items.RegisterDependency(type, dependency.Name, created);
                    }

                    return created;
                default:
                    return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
        }
    }
}
