// Stand-in for Saperion's UBI COM application object: reads Saperion's configuration (an INI file). The file is the
// appSetting or environment variable "Com.Saperion.UBI.IniFile", default "saperion.ini" beside the program.
using System;
using System.Configuration;
using System.IO;

namespace Com.Saperion.UBI
{
    public class Application : IDisposable
    {
        private bool _errorsEnabled = true;

        public void SetErrorsEnabled(bool enabled)
        {
            _errorsEnabled = enabled;
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            var file = ConfigurationManager.AppSettings["Com.Saperion.UBI.IniFile"]
                       ?? System.Environment.GetEnvironmentVariable("Com.Saperion.UBI.IniFile")
                       ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "saperion.ini");
            if (!File.Exists(file))
            {
                if (_errorsEnabled) throw new FileNotFoundException("Saperion configuration not found", file);
                return defaultValue;
            }
            var inSection = false;
            foreach (var raw in File.ReadAllLines(file))
            {
                var line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                var eq = line.IndexOf('=');
                if (inSection && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1).Trim();
            }
            return defaultValue;
        }

        public void Dispose()
        {
        }
    }
}
