// Stand-in for the vendor framework's plug-in configuration. The suite is one assembly (PeldeRel.Suite), so each
// plug-in key names the part of it that the key registers, in one file per key, PlugIns\<key>.xml beside the program
// (folder: appSetting or environment variable "Torderel.Framework.PlugInFolder"):
//   <plugIn key="PeldeRel.Recognition.ClientHelperPlugIn" assembly="PeldeRel.Suite">
//     <namespace>PeldeRel.Recognition.ClientHelperPlugIn</namespace>   (the namespace and those below it)
//     <type>Full.Name.Of.AType</type>                                  (single types)
//     <dependsOn>Other.PlugIn.Key</dependsOn>                          (plug-ins loaded first)
//     <service registerAs="Full.Name.Of.IService">Full.Name.Of.AType</service> (a class without [Service] registered
//                                                                      as a service of that type, built when first asked for)
//   </plugIn>
// "assembly" defaults to PeldeRel.Suite; a service's type names are looked up there, or are assembly-qualified.
namespace Torderel.Framework.PlugInModel
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Torderel.Framework.Diagnostics;

    internal sealed class PlugInConfiguration
    {
        public string Key { get; private set; }

        public string AssemblyName { get; private set; }

        public IList<string> Namespaces { get; private set; } = new List<string>();

        public IList<string> TypeNames { get; private set; } = new List<string>();

        public IList<string> DependsOn { get; private set; } = new List<string>();

        /// <summary>The configured services: the type registered as, the type built.</summary>
        public IList<KeyValuePair<string, string>> Services { get; private set; } = new List<KeyValuePair<string, string>>();

        public static string Folder
        {
            get
            {
                var folder = Tracer.Setting("Torderel.Framework.PlugInFolder");
                return string.IsNullOrEmpty(folder) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlugIns") : folder;
            }
        }

        /// <summary>The configuration of the key; null where there is no file for it.</summary>
        public static PlugInConfiguration Read(string key)
        {
            var file = Path.Combine(Folder, key + ".xml");
            if (!File.Exists(file))
            {
                return null;
            }

            var root = XElement.Load(file);
            return new PlugInConfiguration
            {
                Key = (string)root.Attribute("key") ?? key,
                AssemblyName = (string)root.Attribute("assembly") ?? "PeldeRel.Suite",
                Namespaces = root.Elements("namespace").Select(e => e.Value.Trim()).ToList(),
                TypeNames = root.Elements("type").Select(e => e.Value.Trim()).ToList(),
                DependsOn = root.Elements("dependsOn").Select(e => e.Value.Trim()).ToList(),
                Services = root.Elements("service").Select(e => new KeyValuePair<string, string>(((string)e.Attribute("registerAs") ?? e.Value).Trim(), e.Value.Trim())).ToList(),
            };
        }

        public bool Includes(Type type)
        {
            if (this.TypeNames.Contains(type.FullName))
            {
                return true;
            }

            var ns = type.Namespace ?? string.Empty;
            return this.Namespaces.Any(n => ns == n || ns.StartsWith(n + ".", StringComparison.Ordinal));
        }
    }
}
