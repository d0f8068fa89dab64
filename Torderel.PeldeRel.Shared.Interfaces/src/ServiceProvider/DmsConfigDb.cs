/*
 * The DMS code's view of the config DB: whether a component is installed and its program, configuration and user
 * configuration paths. It reads the same installed-components file as the framework's environment manager (appSetting
 * or environment variable "Torderel.Framework.ComponentsFile", default Components.xml beside the program):
 * <components><component id="K0005199" installed="true" progPath="..." configPath="..." userConfigPath="..." /></components>.
 * A component without an entry, or with installed="false", is not installed; paths are read from its entry.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static class DmsConfigDb
    {
        public static bool IsComponentInstalled(DmsComponentId componentId)
        {
            return IsComponentInstalled(componentId.ToString());
        }

        public static bool IsComponentInstalled(string componentId)
        {
            var component = FindComponent(componentId);
            return component != null && !string.Equals((string)component.Attribute("installed"), "false", StringComparison.OrdinalIgnoreCase);
        }

        public static string GetComponentProgPath(string componentId)
        {
            return GetValue(componentId, "progPath");
        }

        public static string GetComponentConfigPath(string componentId)
        {
            return GetValue(componentId, "configPath");
        }

        public static string GetComponentUserConfigPath(string componentId)
        {
            return GetValue(componentId, "userConfigPath");
        }

        private static string GetValue(string componentId, string attributeName)
        {
            var component = FindComponent(componentId);
            var attribute = component != null ? component.Attribute(attributeName) : null;
            return attribute != null ? DmsTokenResolver.ResolveTokens(attribute.Value) : null;
        }

        private static XElement FindComponent(string componentId)
        {
            string file = ComponentsFile;
            if (string.IsNullOrEmpty(componentId) || !File.Exists(file))
            {
                return null;
            }

            return XDocument.Load(file).Root.Elements("component")
                .FirstOrDefault(element => string.Equals((string)element.Attribute("id"), componentId, StringComparison.OrdinalIgnoreCase));
        }

        private static string ComponentsFile
        {
            get
            {
                string file = ConfigurationManager.AppSettings["Torderel.Framework.ComponentsFile"];
                if (string.IsNullOrEmpty(file))
                {
                    file = Environment.GetEnvironmentVariable("Torderel.Framework.ComponentsFile");
                }

                return string.IsNullOrEmpty(file) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Components.xml") : file;
            }
        }
    }
}
