/*
 * The DMS configuration as an INI file ([section] lines, key=value lines, ';' comments). The file is named by the
 * appSetting or environment variable "Torderel.PeldeRel.DmsConfigurationFile" (default PeldeRel.ini beside the
 * program); sections and keys are compared without case. Read afresh on each call, so changes show at once.
 */
using System;
using System.Configuration;
using System.IO;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    [DmsService(typeof(IDmsConfigurationHandler))]
    public sealed class DmsConfigurationHandler : IDmsConfigurationHandler
    {
        public const string FileSetting = "Torderel.PeldeRel.DmsConfigurationFile";

        public string GetConfigurationValue(string section, string key, string defaultValue = null)
        {
            string file = ConfigurationFile;
            if (!File.Exists(file))
            {
                return defaultValue;
            }

            string currentSection = null;
            foreach (string rawLine in File.ReadAllLines(file))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";", StringComparison.Ordinal))
                {
                    continue;
                }

                if (line.StartsWith("[", StringComparison.Ordinal) && line.EndsWith("]", StringComparison.Ordinal))
                {
                    currentSection = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }

                int separator = line.IndexOf('=');
                if (separator > 0 &&
                    string.Equals(currentSection, section, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(line.Substring(0, separator).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(separator + 1).Trim();
                }
            }

            return defaultValue;
        }

        private static string ConfigurationFile
        {
            get
            {
                string file = ConfigurationManager.AppSettings[FileSetting];
                if (string.IsNullOrEmpty(file))
                {
                    file = Environment.GetEnvironmentVariable(FileSetting);
                }

                return string.IsNullOrEmpty(file) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PeldeRel.ini") : file;
            }
        }
    }
}
