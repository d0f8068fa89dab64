// Stand-in for the vendor framework's environment manager. Reads the components of this machine from an XML file
// named by the appSetting or environment variable "Torderel.Framework.ComponentsFile" (default: Components.xml beside
// the program):
//   <components>
//     <component id="K0005210" name="..." version="..." installed="true" progPath="..." progPathLocal="..."
//                configPath="..." configPathLocal="..." logPath="..." logPathLocal="...">
//       <dataCategory name="DATA" active="C:\...\STANDARD"><directory path="C:\...\STANDARD" /></dataCategory>
//     </component>
//   </components>
// Detail information of a component: <detailInfo location="Executable" section="AdditionalInfo" name="Configuration">
//   <entry key="Context" value="PeaIndi" /></detailInfo> inside its <component>.
// A component not in the file is not installed (its paths are null).
namespace Torderel.Framework.Environment
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Torderel.Framework.Diagnostics;

    internal sealed class EnvironmentManager : IEnvironmentManager
    {
        internal static string ComponentsFile
        {
            get
            {
                var file = Tracer.Setting("Torderel.Framework.ComponentsFile");
                return string.IsNullOrEmpty(file) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Components.xml") : file;
            }
        }

        public IComponent GetComponent(string componentId)
        {
            Guard.ArgumentNotNullOrEmptyString(componentId, nameof(componentId));
            var file = ComponentsFile;
            XElement element = null;
            if (File.Exists(file))
            {
                element = XElement.Load(file).Elements("component").FirstOrDefault(c => string.Equals((string)c.Attribute("id"), componentId, StringComparison.OrdinalIgnoreCase));
            }

            return new Component(componentId, element);
        }

        private sealed class Component : IComponent
        {
            private readonly XElement element;

            public Component(string id, XElement element)
            {
                this.Id = id;
                this.element = element;
            }

            public string Id { get; }

            public string Name => this.Attribute("name") ?? this.Id;

            public string Version => this.Attribute("version");

            public string CompVersion => this.Attribute("compVersion") ?? this.Version;

            public string NameWithVersion => this.Version == null ? this.Name : this.Name + " " + this.Version;

            public string ProgPath => this.Attribute("progPath");

            public string ProgPathLocal => this.Attribute("progPathLocal") ?? this.ProgPath;

            public string ConfigPath => this.Attribute("configPath");

            public string ConfigPathLocal => this.Attribute("configPathLocal") ?? this.ConfigPath;

            public string LogPath => this.Attribute("logPath");

            public string LogPathLocal => this.Attribute("logPathLocal") ?? this.LogPath;

            public string ActiveDataPathData => this.GetActiveDataPath("DATA");

            public bool IsSuccessfullyInstalled() => this.element != null && !string.Equals(this.Attribute("installed"), "false", StringComparison.OrdinalIgnoreCase);

            public string GetActiveDataPath() => this.GetActiveDataPath("DATA");

            public string GetActiveDataPath(string dataCategory) => this.GetDataCategory(dataCategory).GetActiveDirectory()?.Path;

            public IDataCategory GetDataCategory(string dataCategory)
            {
                var category = this.element?.Elements("dataCategory").FirstOrDefault(c => string.Equals((string)c.Attribute("name"), dataCategory, StringComparison.OrdinalIgnoreCase));
                return new DataCategory(dataCategory, category);
            }

            public IDictionary<string, string> GetDetailInfo(DetailInfoLocation location, DetailInfoSection section, string name)
            {
                var info = this.element?.Elements("detailInfo").FirstOrDefault(d =>
                    string.Equals((string)d.Attribute("location"), location.ToString(), StringComparison.OrdinalIgnoreCase) &&
                    string.Equals((string)d.Attribute("section"), section.ToString(), StringComparison.OrdinalIgnoreCase) &&
                    string.Equals((string)d.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
                var entries = new Dictionary<string, string>();
                foreach (var entry in info?.Elements("entry") ?? Enumerable.Empty<XElement>())
                {
                    entries[(string)entry.Attribute("key")] = (string)entry.Attribute("value");
                }

                return entries;
            }

            private string Attribute(string name) => (string)this.element?.Attribute(name);
        }

        private sealed class DataCategory : IDataCategory
        {
            private readonly XElement element;

            public DataCategory(string name, XElement element)
            {
                this.Name = name;
                this.element = element;
            }

            public string Name { get; }

            public IDataDirectory GetActiveDirectory()
            {
                var active = (string)this.element?.Attribute("active");
                return active == null ? this.GetAvailableDirectories().FirstOrDefault() : new DataDirectory(active);
            }

            public IEnumerable<IDataDirectory> GetAvailableDirectories()
            {
                if (this.element == null)
                {
                    return Enumerable.Empty<IDataDirectory>();
                }

                return this.element.Elements("directory").Select(d => (IDataDirectory)new DataDirectory((string)d.Attribute("path"))).ToList();
            }
        }

        private sealed class DataDirectory : IDataDirectory
        {
            public DataDirectory(string path)
            {
                this.Path = path;
            }

            public string Path { get; }
        }
    }
}
