// Stand-in for the vendor's config DB client. Reads the inventory from an XML file named by the appSetting or
// environment variable "Torderel.ConfigDB.File" (default: ConfigDB.xml beside the program):
//   <configDB><machine name="HOST" roles="DMSServer,Dms" /><component id="K0008031" configPath="..." productVersion="..." /></configDB>
// A machine not in the file has no roles; with no file there is no config DB (ConfigDB is null).
namespace Torderel.ConfigDB
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Torderel.ConfigDB.CentralConfiguration;
    using Torderel.Framework.PlugInModel;

    [Service(typeof(IConfigDBManager))]
    public class ConfigDBManager : IConfigDBManager
    {
        public IConfigDB ConfigDB
        {
            get
            {
                var file = System.Configuration.ConfigurationManager.AppSettings["Torderel.ConfigDB.File"] ?? System.Environment.GetEnvironmentVariable("Torderel.ConfigDB.File");
                file = string.IsNullOrEmpty(file) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigDB.xml") : file;
                return File.Exists(file) ? new XmlConfigDB(XElement.Load(file)) : null;
            }
        }

        private sealed class XmlConfigDB : IConfigDB, IConfigDBBase, ICentralConfiguration, IConfigInventory
        {
            private readonly List<Machine> machines;

            private readonly XElement root;

            public XmlConfigDB(XElement root)
            {
                this.root = root;
                this.machines = root.Elements("machine").Select(m => new Machine((string)m.Attribute("name"), (string)m.Attribute("roles"))).ToList();
            }

            public IConfigInventory Inventory => this;

            public string SystemPath => (string)this.root.Attribute("systemPath") ?? AppDomain.CurrentDomain.BaseDirectory;

            /// <summary>The central configuration server (attribute centralConfigurationServer, else this machine).</summary>
            public string CentralConfigurationServer => (string)this.root.Attribute("centralConfigurationServer") ?? System.Environment.MachineName;

            /// <summary>The config DB of a server: the one file serves every server named in it.</summary>
            public IConfigDB GetServerDB(string serverName) => this;

            public ICentralConfiguration GetCentralConfiguration() => this;

            public IConfigInventoryMachineConfigurationCentral GetCurrentMachineConfiguration() =>
                this.machines.FirstOrDefault(m => string.Equals(m.MachineName, System.Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                ?? new Machine(System.Environment.MachineName, null);

            public IConfigDBComponent GetComponent(string componentId)
            {
                var element = this.root.Elements("component").FirstOrDefault(c => string.Equals((string)c.Attribute("id"), componentId, StringComparison.OrdinalIgnoreCase));
                if (element == null)
                {
                    throw new InvalidOperationException("The config DB has no component " + componentId + ".");
                }

                return new Component(componentId, (string)element.Attribute("configPath")) { Root = this.root, Element = element, ProductVersion = (string)element.Attribute("productVersion") };
            }

            public IConfigDBComponent GetPackage(string packageId)
            {
                var element = this.root.Elements("package").FirstOrDefault(c => string.Equals((string)c.Attribute("id"), packageId, StringComparison.OrdinalIgnoreCase));
                return new Component(packageId, null) { Root = this.root, Element = element };
            }

            public IEnumerable<IConfigAvailableDirectory> GetAvailableDirectories(string componentId, string category, AvailableDirectorySearchRange searchRange, AvailableDirectoryVisibility visibility) =>
                this.root.Elements("directory")
                    .Where(d => string.Equals((string)d.Attribute("component"), componentId, StringComparison.OrdinalIgnoreCase)
                                && string.Equals((string)d.Attribute("category"), category, StringComparison.OrdinalIgnoreCase))
                    .Select(d => (IConfigAvailableDirectory)new AvailableDirectory(this.root, d)).ToList();

            public IConfigAvailableDirectory GetAvailableDirectory(string path, string componentId, string category) =>
                this.GetAvailableDirectories(componentId, category, AvailableDirectorySearchRange.ConfigsAndBackendDirectory, AvailableDirectoryVisibility.VisibleForAll)
                    .FirstOrDefault(d => string.Equals(d.Path, path, StringComparison.OrdinalIgnoreCase));

            public IConfigAvailableDirectory CreateAvailableDirectory(string componentId, string category, string path, string description)
            {
                var directory = new XElement("directory", new XAttribute("component", componentId), new XAttribute("category", category),
                    new XAttribute("path", path), new XAttribute("description", description ?? string.Empty), new XAttribute("active", "false"));
                this.root.Add(directory);
                Directory.CreateDirectory(path);
                SaveFile(this.root);
                return new AvailableDirectory(this.root, directory);
            }

            public IConfigInventoryMachineConfigurationCentral[] GetMachines(ConfigInventoryMachineRole role) =>
                this.machines.Where(m => m.IsInRole(role)).ToArray<IConfigInventoryMachineConfigurationCentral>();
        }

        private sealed class Component : IConfigDBComponent, IConfigProduct
        {
            public Component(string id, string configPath)
            {
                this.Id = id;
                this.ConfigPath = configPath;
            }

            public string Id { get; }

            public string ConfigPath { get; }

            public string ProductVersion { get; set; }

            public string ProgPath => (string)this.Element?.Attribute("progPath");

            public string LogPath => (string)this.Element?.Attribute("logPath");

            public bool IsSuccessfullyInstalled() => this.Element != null && !string.Equals((string)this.Element.Attribute("installed"), "false", StringComparison.OrdinalIgnoreCase);

            internal XElement Root { get; set; }

            internal XElement Element { get; set; }

            /// <summary>The plug-in entries of the component: <c>&lt;plugIn name=".." version=".."&gt;&lt;category name=".." /&gt;&lt;/plugIn&gt;</c>.</summary>
            public IConfigPlugIn AddPlugIn(string name, string version)
            {
                var plugIn = new XElement("plugIn", new XAttribute("name", name), new XAttribute("version", version));
                this.Element.Add(plugIn);
                SaveFile(this.Root);
                return new PlugIn(this.Root, plugIn);
            }

            public IConfigPlugIn GetPlugIn(string name, string version)
            {
                var plugIn = this.FindPlugIn(name, version);
                return plugIn == null ? null : new PlugIn(this.Root, plugIn);
            }

            public void RemovePlugIn(string name, string version)
            {
                this.FindPlugIn(name, version)?.Remove();
                SaveFile(this.Root);
            }

            public IConfigDataCategory GetDataCategory(string name) => new DataCategory(this.Root, this.Id, name);

            /// <summary>The component's machine (or user) settings: <c>&lt;appSection section="Machine"&gt;&lt;key name=".."&gt;&lt;entry name=".." value=".." /&gt;&lt;/key&gt;&lt;/appSection&gt;</c>.</summary>
            public IConfigKey GetAppSectionMachine(ConfigKeySection section)
            {
                var element = this.Element.Elements("appSection").FirstOrDefault(s => string.Equals((string)s.Attribute("section"), section.ToString(), StringComparison.OrdinalIgnoreCase));
                if (element == null)
                {
                    element = new XElement("appSection", new XAttribute("section", section.ToString()));
                    this.Element.Add(element);
                }

                return new ConfigKey(this.Root, element);
            }

            private XElement FindPlugIn(string name, string version) =>
                this.Element.Elements("plugIn").FirstOrDefault(p => (string)p.Attribute("name") == name && (string)p.Attribute("version") == version);
        }

        /// <summary>A component's data category: the directory entries of that component and category (name compared
        /// without case); a directory is available where its folder exists.</summary>
        private sealed class DataCategory : IConfigDataCategory
        {
            private readonly XElement root;
            private readonly string componentId;

            public DataCategory(XElement root, string componentId, string name)
            {
                this.root = root;
                this.componentId = componentId;
                this.Name = name;
            }

            public string Name { get; }

            public IEnumerable<IConfigDataDirectory> GetAvailableDirectories() =>
                this.root.Elements("directory")
                    .Where(d => string.Equals((string)d.Attribute("component"), this.componentId, StringComparison.OrdinalIgnoreCase)
                                && string.Equals((string)d.Attribute("category"), this.Name, StringComparison.OrdinalIgnoreCase))
                    .Select(d => (IConfigDataDirectory)new DataDirectory((string)d.Attribute("path"), (string)d.Attribute("id"))).ToList();

            /// <summary>The active directory entry of the category (active="true"), or null.</summary>
            public IConfigAvailableDirectory GetActiveDirectory() =>
                this.root.Elements("directory")
                    .Where(d => string.Equals((string)d.Attribute("component"), this.componentId, StringComparison.OrdinalIgnoreCase)
                                && string.Equals((string)d.Attribute("category"), this.Name, StringComparison.OrdinalIgnoreCase)
                                && ((bool?)d.Attribute("active") ?? false))
                    .Select(d => new AvailableDirectory(this.root, d)).FirstOrDefault();
        }

        private sealed class DataDirectory : IConfigDataDirectory
        {
            public DataDirectory(string path, string id)
            {
                this.PathDnc = path;
                this.Id = id ?? path;
            }

            public string PathDnc { get; }

            public string Path => this.PathDnc;

            public string Id { get; }

            public bool IsAvailable() => Directory.Exists(this.PathDnc);
        }

        private sealed class PlugIn : IConfigPlugIn
        {
            private readonly XElement root;
            private readonly XElement element;

            public PlugIn(XElement root, XElement element)
            {
                this.root = root;
                this.element = element;
            }

            public string ConfigProfileTypeRef { get => this.Get("profileType"); set => this.Set("profileType", value); }

            public string Handler { get => this.Get("handler"); set => this.Set("handler", value); }

            public string SourceName { get => this.Get("source"); set => this.Set("source", value); }

            public void AddCategory(string name)
            {
                this.element.Add(new XElement("category", new XAttribute("name", name)));
                SaveFile(this.root);
            }

            private string Get(string attribute) => (string)this.element.Attribute(attribute);

            private void Set(string attribute, string value)
            {
                this.element.SetAttributeValue(attribute, value);
                SaveFile(this.root);
            }
        }

        private static void SaveFile(XElement root)
        {
            var file = System.Configuration.ConfigurationManager.AppSettings["Torderel.ConfigDB.File"] ?? System.Environment.GetEnvironmentVariable("Torderel.ConfigDB.File");
            root.Save(string.IsNullOrEmpty(file) ? System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigDB.xml") : file);
        }

        /// <summary>A directory entry, <c>&lt;directory component=".." category="DATA" path=".." active="true" /&gt;</c>;
        /// Activate makes it the active one of its component and category and saves the file.</summary>
        private sealed class AvailableDirectory : IConfigAvailableDirectory
        {
            private readonly XElement root;
            private readonly XElement element;

            public AvailableDirectory(XElement root, XElement element)
            {
                this.root = root;
                this.element = element;
            }

            public string Path => (string)this.element.Attribute("path");

            /// <summary>The directory's id (attribute id, else its path).</summary>
            public string Id => (string)this.element.Attribute("id") ?? this.Path;

            public bool IsActive => (bool?)this.element.Attribute("active") ?? false;

            public void Activate()
            {
                foreach (var directory in this.root.Elements("directory").Where(d => (string)d.Attribute("component") == (string)this.element.Attribute("component") && (string)d.Attribute("category") == (string)this.element.Attribute("category")))
                {
                    directory.SetAttributeValue("active", directory == this.element ? "true" : "false");
                }

                var file = System.Configuration.ConfigurationManager.AppSettings["Torderel.ConfigDB.File"] ?? System.Environment.GetEnvironmentVariable("Torderel.ConfigDB.File");
                this.root.Save(string.IsNullOrEmpty(file) ? System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigDB.xml") : file);
            }
        }

        /// <summary>A settings key: its sub-keys (<c>key</c> elements) and entries (<c>entry name=".." value=".."</c>); setting
        /// an entry's value saves the file.</summary>
        private sealed class ConfigKey : IConfigKey
        {
            private readonly XElement root;
            private readonly XElement element;

            public ConfigKey(XElement root, XElement element)
            {
                this.root = root;
                this.element = element;
            }

            public string Name => (string)this.element.Attribute("name");

            public IConfigKey GetKey(string name)
            {
                var key = this.element.Elements("key").FirstOrDefault(k => string.Equals((string)k.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
                return key == null ? null : new ConfigKey(this.root, key);
            }

            public IEnumerable<IConfigKey> GetKeys() => this.element.Elements("key").Select(k => (IConfigKey)new ConfigKey(this.root, k)).ToList();

            public IConfigEntry GetEntry(string name)
            {
                var entry = this.element.Elements("entry").FirstOrDefault(e => string.Equals((string)e.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
                return entry == null ? null : new ConfigEntry(this.root, entry);
            }
        }

        private sealed class ConfigEntry : IConfigEntry
        {
            private readonly XElement root;
            private readonly XElement element;

            public ConfigEntry(XElement root, XElement element)
            {
                this.root = root;
                this.element = element;
            }

            public string Name => (string)this.element.Attribute("name");

            public object Value
            {
                get => (string)this.element.Attribute("value");
                set
                {
                    this.element.SetAttributeValue("value", value?.ToString());
                    SaveFile(this.root);
                }
            }
        }

        private sealed class Machine : IConfigInventoryMachineConfigurationCentral
        {
            private readonly HashSet<ConfigInventoryMachineRole> roles = new HashSet<ConfigInventoryMachineRole>();

            public Machine(string name, string roles)
            {
                this.MachineName = name;
                foreach (var role in (roles ?? string.Empty).Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    this.roles.Add((ConfigInventoryMachineRole)Enum.Parse(typeof(ConfigInventoryMachineRole), role, true));
                }
            }

            public string MachineName { get; }

            public bool IsInRole(ConfigInventoryMachineRole role) => this.roles.Contains(role);
        }
    }
}
