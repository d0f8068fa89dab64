// Stand-in for the vendor framework's plug-in manager. Activating a plug-in key registers, in the root work item, the
// types its configuration gives (see PlugInConfiguration): [Service(typeof(I))] classes as services of I (built when
// first asked for; those with event or state subscriptions at once), [WorkItem]/[TypeCatalogEntry] classes in the work
// item manager and type catalog (token providers also in the token replacer), every type in the type catalog under its
// full name, and the services its configuration names (<service>, on demand); then it builds and connects the
// plug-in's IPlugIn entry points.
namespace Torderel.Framework.PlugInModel
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using Torderel.Framework.Collections;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.StateModel;
    using Torderel.Framework.WorkItemModel;

    public class PlugInManager : IPlugInManager
    {
        /// <summary>Second configuration form: appSettings "PlugIn:&lt;key&gt;" = assembly name; the key's namespace
        /// (and those below it) in that assembly.</summary>
        public const string SettingPrefix = "PlugIn:";

        private readonly WorkItem rootWorkItem;
        private readonly HashSet<string> active = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> activating = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public PlugInManager([ServiceDependency] WorkItem rootWorkItem)
        {
            this.rootWorkItem = rootWorkItem.RootWorkItem;
        }

        public PlugInInfoCollection PlugIns { get; } = new PlugInInfoCollection();

        public void LoadPlugIn(string plugInName)
        {
            Guard.ArgumentNotNullOrEmptyString(plugInName, nameof(plugInName));
            if (!this.PlugIns.Contains(plugInName))
            {
                this.PlugIns.Add(new AssemblyPlugIn(plugInName));
            }

            this.Activate(this.PlugIns[plugInName]);
        }

        public void LoadPlugIn(Torderel.Framework.ConfigurationModel.IConfigurationContext configurationContext, string plugInName, bool activate)
        {
            Guard.ArgumentNotNullOrEmptyString(plugInName, nameof(plugInName));
            if (activate)
            {
                this.LoadPlugIn(plugInName);
                return;
            }

            this.PlugIns.Add(new AssemblyPlugIn(plugInName));
        }

        public void LoadPlugInPackage(Torderel.Framework.ConfigurationModel.IConfigurationContext configurationContext, string packageKey)
            => this.LoadPlugIn(configurationContext, packageKey, false);

        public void ActivatePlugIns()
        {
            foreach (var plugIn in this.PlugIns.ToList())
            {
                this.Activate(plugIn);
            }
        }

        /// <summary>Activates the added plug-ins; with throwOnError false a plug-in that fails is traced and skipped.</summary>
        public void ActivatePlugIns(bool throwOnError)
        {
            foreach (var plugIn in this.PlugIns.ToList())
            {
                try
                {
                    this.Activate(plugIn);
                }
                catch (Exception ex) when (!throwOnError && ex.IsCatchingAllowed())
                {
                    Tracer.Error("Torderel.Framework.PlugInModel", ex);
                }
            }
        }

        public bool IsPlugInLoaded(string plugInName) => this.PlugIns.Contains(plugInName);

        public bool IsPlugInActive(string plugInName)
        {
            lock (this.active)
            {
                return this.active.Contains(plugInName);
            }
        }

        private void Activate(IPlugInInfo plugIn)
        {
            lock (this.active)
            {
                if (this.active.Contains(plugIn.PlugInName) || !this.activating.Add(plugIn.PlugInName))
                {
                    return;
                }
            }

            try
            {
                var types = this.TypesOf(plugIn);
                this.Register(types);
                lock (this.active)
                {
                    this.active.Add(plugIn.PlugInName);
                }

                foreach (var entryType in types.Where(t => typeof(IPlugIn).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface))
                {
                    var entryPoint = (IPlugIn)this.rootWorkItem.Items.AddNew(entryType);
                    entryPoint.Connect();
                }
            }
            finally
            {
                lock (this.active)
                {
                    this.activating.Remove(plugIn.PlugInName);
                }
            }
        }

        private List<Type> TypesOf(IPlugInInfo plugIn)
        {
            var configuration = PlugInConfiguration.Read(plugIn.PlugInName);
            if (configuration != null)
            {
                foreach (var dependency in configuration.DependsOn)
                {
                    this.LoadPlugIn(dependency);
                }

                var configured = LoadAssembly(configuration.AssemblyName, null);
                SetAssembly(plugIn, configured);
                foreach (var service in configuration.Services)
                {
                    this.rootWorkItem.Services.AddOnDemand(TypeOf(configured, service.Value), TypeOf(configured, service.Key));
                }

                return LoadableTypes(configured).Where(configuration.Includes).ToList();
            }

            // The framework's own plug-ins ("Torderel.Framework.Licensing"): that namespace of the framework stand-in.
            var framework = typeof(PlugInManager).Assembly;
            if (plugIn.PlugInName.StartsWith("Torderel.Framework.", StringComparison.Ordinal) && LoadableTypes(framework).Any(t => t.IsPublic && t.Namespace == plugIn.PlugInName))
            {
                SetAssembly(plugIn, framework);
                return LoadableTypes(framework).Where(t => t.Namespace == plugIn.PlugInName).ToList();
            }

            var assemblySetting = Tracer.Setting(SettingPrefix + plugIn.PlugInName);
            if (!string.IsNullOrEmpty(assemblySetting))
            {
                var byName = LoadAssembly(assemblySetting, null);
                SetAssembly(plugIn, byName);
                return LoadableTypes(byName).Where(t => t.Namespace != null && (t.Namespace == plugIn.PlugInName || t.Namespace.StartsWith(plugIn.PlugInName + ".", StringComparison.Ordinal))).ToList();
            }

            if (plugIn.PlugInAssembly != null)
            {
                return LoadableTypes(plugIn.PlugInAssembly).ToList();
            }

            // A plug-in without configuration file: the assembly it names, where there is one.
            var assemblyPlugIn = plugIn as AssemblyPlugIn;
            var assembly = LoadAssembly(assemblyPlugIn?.AssemblyName ?? plugIn.PlugInName, assemblyPlugIn?.Location);
            SetAssembly(plugIn, assembly);
            if (assembly == null)
            {
                throw new PlugInException("The plug-in " + plugIn.PlugInName + " is not configured (no " + Path.Combine(PlugInConfiguration.Folder, plugIn.PlugInName + ".xml") + ") and no assembly of that name is found.");
            }

            return LoadableTypes(assembly).ToList();
        }

        private static Type TypeOf(Assembly assembly, string name)
            => assembly?.GetType(name, false) ?? Type.GetType(name, false) ?? throw new PlugInException("The type " + name + " of a plug-in's service is not found.");

        private static void SetAssembly(IPlugInInfo plugIn, Assembly assembly)
        {
            if (plugIn is AssemblyPlugIn assemblyPlugIn && assembly != null)
            {
                assemblyPlugIn.PlugInAssembly = assembly;
            }
        }

        private void Register(IEnumerable<Type> types)
        {
            var catalog = this.rootWorkItem.Services.Get<ITypeCatalog>(true);
            var workItemManager = this.rootWorkItem.Services.Get<IWorkItemManager>(true);
            var eager = new List<Type>();
            foreach (var type in types)
            {
                catalog.Register(type.FullName, type);
                foreach (TypeCatalogEntryAttribute entry in type.GetCustomAttributes(typeof(TypeCatalogEntryAttribute), false))
                {
                    if (entry.RegistrationKey != null)
                    {
                        catalog.Register(entry.RegistrationKey, type);
                    }

                    if (entry is WorkItemAttribute workItem && entry.RegistrationKey != null)
                    {
                        workItemManager.Register(entry.RegistrationKey, type, workItem.Singleton);
                    }

                    if (typeof(Torderel.Framework.Utility.TokenProviderBase).IsAssignableFrom(type) && entry.RegistrationKey != null)
                    {
                        this.rootWorkItem.Services.Get<Torderel.Framework.Utility.ITokenReplacer>(true).AddNewTokenProvider(entry.RegistrationKey, entry.RegistrationKey);
                    }
                }

                foreach (ServiceAttribute service in type.GetCustomAttributes(typeof(ServiceAttribute), false))
                {
                    var registerAs = service.RegisterAs ?? type;
                    if (service is Torderel.Framework.RemoteServiceModel.RemoteServiceAttribute)
                    {
                        Torderel.Framework.RemoteServiceModel.RemoteServiceHost.Register(registerAs, type);
                    }

                    this.rootWorkItem.Services.AddOnDemand(type, registerAs);
                    if (!service.AddOnDemand && Subscribes(type))
                    {
                        eager.Add(registerAs);
                    }
                }
            }

            foreach (var serviceType in eager)
            {
                this.rootWorkItem.Services.Get(serviceType, true);
            }
        }

        private static bool Subscribes(Type type)
        {
            for (var current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                if (current.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Any(m => m.IsDefined(typeof(EventSubscriptionAttribute), true) || m.IsDefined(typeof(StateChangedAttribute), true)))
                {
                    return true;
                }
            }

            return false;
        }

        private static Assembly LoadAssembly(string assemblyName, string location)
        {
            var loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.GetName().Name, assemblyName, StringComparison.OrdinalIgnoreCase));
            if (loaded != null)
            {
                return loaded;
            }

            foreach (var folder in new[] { location, AppDomain.CurrentDomain.BaseDirectory }.Where(f => !string.IsNullOrEmpty(f)))
            {
                foreach (var extension in new[] { ".dll", ".exe" })
                {
                    var file = Path.Combine(folder, assemblyName + extension);
                    if (File.Exists(file))
                    {
                        return Assembly.LoadFrom(file);
                    }
                }
            }

            try
            {
                return Assembly.Load(assemblyName);
            }
            catch (IOException)
            {
                return null;
            }
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            if (assembly == null)
            {
                return Enumerable.Empty<Type>();
            }

            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }

            return types.Where(t => !t.IsDefined(typeof(CompilerGeneratedAttribute), false));
        }
    }
}
