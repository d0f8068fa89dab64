// Stand-in for the vendor framework's assembly resource data handler. Parameters: "sourceName" (the assembly),
// "sourcePath" (its folder), "sectionName" (the base name of its .resources). The suite being one assembly, a source
// assembly that is not there is looked for among the loaded assemblies holding that resource.
namespace Torderel.Framework.ResourceDataModel
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Resources;

    public class AssemblyResourceDataHandler : IResourceDataHandler
    {
        private readonly ResourceManager resourceManager;

        public AssemblyResourceDataHandler(string name, IDictionary<string, object> parameters)
        {
            this.Name = name;
            parameters = parameters ?? new Dictionary<string, object>();
            var sourceName = Parameter(parameters, "sourceName");
            var sourcePath = Parameter(parameters, "sourcePath");
            var sectionName = Parameter(parameters, "sectionName") ?? sourceName;
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetName().Name == sourceName);
            if (assembly == null && sourcePath != null && sourceName != null && File.Exists(Path.Combine(sourcePath, sourceName + ".dll")))
            {
                assembly = Assembly.LoadFrom(Path.Combine(sourcePath, sourceName + ".dll"));
            }

            assembly = assembly ?? AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).FirstOrDefault(a => HasResource(a, sectionName + ".resources"));
            if (assembly != null && sectionName != null)
            {
                this.resourceManager = new ResourceManager(sectionName, assembly);
            }
        }

        public string Name { get; }

        public object Get(string key)
        {
            if (this.resourceManager == null || string.IsNullOrEmpty(key))
            {
                return null;
            }

            try
            {
                return this.resourceManager.GetObject(key, CultureInfo.CurrentUICulture);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }

        private static string Parameter(IDictionary<string, object> parameters, string name) => parameters.TryGetValue(name, out var value) ? value as string : null;

        private static bool HasResource(Assembly assembly, string resourceName)
        {
            try
            {
                return assembly.GetManifestResourceNames().Contains(resourceName);
            }
            catch (NotSupportedException)
            {
                return false;
            }
        }
    }
}
