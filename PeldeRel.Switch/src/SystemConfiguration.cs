/*
 * Where the installed components (K0000018, K0005100, ...) keep their programs and configuration,
 * read from the components file that the appSettings entry "ComponentsFile" names (relative to the
 * program's folder; environment variables are expanded). The file is plain XML:
 *   <Components>
 *     <Component Id="K0005100" ProgPath="/opt/dokablage/prog" ConfigPath="/opt/dokablage/config">
 *       <AdditionalInfo Key="BUBI\DMSC\Server\DORG" />
 *     </Component>
 *   </Components>
 * A component that is not listed, or no file, means it is not installed: its paths are null.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace PeldeRel.Switch
{
    public static class SystemConfiguration
    {
        public static string GetProgPath(string component)
        {
            return (string)FindComponent(component)?.Attribute("ProgPath");
        }

        public static string GetConfigPath(string component)
        {
            return (string)FindComponent(component)?.Attribute("ConfigPath");
        }

        public static bool ExistsAdditionalInfoKey(string component, string key)
        {
            var entry = FindComponent(component);
            return entry != null && entry.Elements("AdditionalInfo")
                .Any(info => string.Equals((string)info.Attribute("Key"), key, StringComparison.OrdinalIgnoreCase));
        }

        private static XElement FindComponent(string component)
        {
            var setting = ConfigurationManager.AppSettings["ComponentsFile"];
            if (string.IsNullOrEmpty(setting))
            {
                return null;
            }

            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Environment.ExpandEnvironmentVariables(setting));
            if (!File.Exists(file))
            {
                return null;
            }

            return XDocument.Load(file).Root?.Elements("Component")
                .FirstOrDefault(c => string.Equals((string)c.Attribute("Id"), component, StringComparison.OrdinalIgnoreCase));
        }
    }
}
