/*
 * The DMS code's view of the config DB: whether a component is installed and its program, configuration and user
 * configuration paths. The config DB here is the XML file named by the appSetting or environment variable
 * "Torderel.ConfigDb.File" (default ConfigDb.xml beside the program):
 * <configDb><component id="K0005199" progPath="..." configPath="..." userConfigPath="..." /></configDb>.
 * A component without an entry is not installed and has no paths.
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
            return FindComponent(componentId) != null;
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
            string file = ConfigDbFile;
            if (string.IsNullOrEmpty(componentId) || !File.Exists(file))
            {
                return null;
            }

            return XDocument.Load(file).Root.Elements("component")
                .FirstOrDefault(element => string.Equals((string)element.Attribute("id"), componentId, StringComparison.OrdinalIgnoreCase));
        }

        private static string ConfigDbFile
        {
            get
            {
                string file = ConfigurationManager.AppSettings["Torderel.ConfigDb.File"];
                if (string.IsNullOrEmpty(file))
                {
                    file = Environment.GetEnvironmentVariable("Torderel.ConfigDb.File");
                }

                return string.IsNullOrEmpty(file) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigDb.xml") : file;
            }
        }
    }
}
