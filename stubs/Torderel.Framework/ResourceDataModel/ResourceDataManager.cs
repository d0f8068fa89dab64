// Stand-in for the vendor framework's resource data manager: reads the embedded .resources of the program's
// assemblies (not the .NET ones) with System.Resources.ResourceManager, in the current UI culture; a resource name
// names a part's resources: <name> itself or any resource below it (the parts are built into one library).
namespace Torderel.Framework.ResourceDataModel
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Resources;

    internal sealed class ResourceDataManager : IResourceDataManager
    {
        private const string Extension = ".resources";
        private readonly Dictionary<string, ResourceManager> managers = new Dictionary<string, ResourceManager>();
        private readonly Dictionary<string, IResourceDataHandler> handlers = new Dictionary<string, IResourceDataHandler>(StringComparer.Ordinal);

        public IResourceDataHandler GetResourceDataHandler(string name)
        {
            lock (this.handlers)
            {
                return name != null && this.handlers.TryGetValue(name, out var handler) ? handler : null;
            }
        }

        public IResourceDataHandler AddNewResourceDataHandler(string name, string handlerTypeName, IDictionary<string, object> parameters, object configuration)
        {
            var type = Type.GetType(handlerTypeName) ?? typeof(ResourceDataManager).Assembly.GetType(handlerTypeName, true);
            var handler = (IResourceDataHandler)Activator.CreateInstance(type, name, parameters);
            lock (this.handlers)
            {
                this.handlers[name] = handler;
            }

            return handler;
        }

        public T Get<T>(string key) => Convert<T>(this.Get(key));

        public T Get<T>(string key, string resourceName) => Convert<T>(this.Get(key, resourceName));

        public object Get(string key) => this.Get(key, null);

        public object Get(string key, string resourceName)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            List<IResourceDataHandler> sources;
            lock (this.handlers)
            {
                sources = this.handlers.Values.Where(h => resourceName == null || h.Name == resourceName).ToList();
            }

            foreach (var handler in sources)
            {
                var handled = handler.Get(key);
                if (handled != null)
                {
                    return handled;
                }
            }

            foreach (var manager in this.Managers(resourceName))
            {
                try
                {
                    var value = manager.GetObject(key, CultureInfo.CurrentUICulture);
                    if (value != null)
                    {
                        return value;
                    }
                }
                catch (MissingManifestResourceException)
                {
                }
            }

            return null;
        }

        internal static T Convert<T>(object value)
        {
            switch (value)
            {
                case null:
                    return default(T);
                case T typed:
                    return typed;
            }

            if (typeof(T) == typeof(string))
            {
                return (T)(object)System.Convert.ToString(value, CultureInfo.CurrentCulture);
            }

            if (typeof(Image).IsAssignableFrom(typeof(T)) && value is Icon icon)
            {
                return (T)(object)icon.ToBitmap();
            }

            if (typeof(T) == typeof(Icon) && value is Bitmap bitmap)
            {
                return (T)(object)Icon.FromHandle(bitmap.GetHicon());
            }

            return default(T);
        }

        private IEnumerable<ResourceManager> Managers(string resourceName)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(IsProgramAssembly))
            {
                string[] names;
                try
                {
                    names = assembly.GetManifestResourceNames();
                }
                catch (NotSupportedException)
                {
                    continue;
                }

                foreach (var name in names.Where(n => n.EndsWith(Extension, StringComparison.Ordinal) && !n.Contains(".g.")))
                {
                    var baseName = name.Substring(0, name.Length - Extension.Length);
                    if (resourceName != null && baseName != resourceName && !baseName.StartsWith(resourceName + ".", StringComparison.Ordinal))
                    {
                        continue;
                    }

                    yield return this.Manager(assembly, baseName);
                }
            }
        }

        private ResourceManager Manager(Assembly assembly, string baseName)
        {
            var key = assembly.FullName + "|" + baseName;
            lock (this.managers)
            {
                if (!this.managers.TryGetValue(key, out var manager))
                {
                    manager = new ResourceManager(baseName, assembly);
                    this.managers.Add(key, manager);
                }

                return manager;
            }
        }

        private static bool IsProgramAssembly(Assembly assembly)
        {
            if (assembly.IsDynamic)
            {
                return false;
            }

            var name = assembly.GetName().Name;
            return !(name == "mscorlib" || name.StartsWith("System", StringComparison.Ordinal) || name.StartsWith("Microsoft.", StringComparison.Ordinal)
                || name.StartsWith("Mono.", StringComparison.Ordinal) || name == "netstandard" || name.StartsWith("MSTest", StringComparison.Ordinal));
        }
    }
}
