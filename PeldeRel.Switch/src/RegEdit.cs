/*
 * Imports a registry script (.reg32: the .reg format, "REGEDIT4" or "Windows Registry Editor
 * Version 5.00", imported into the 32-bit registry view as the 32-bit regedit does) from a
 * component's configuration folder. The script is a template: {0}, {1}, ... stand for the values
 * passed, which the callers escape as .reg string data needs. Handled: [key] creates and selects a
 * key, [-key] deletes it with its subkeys, "name"="text", @="text", "name"=dword:hex and "name"=-
 * (deletes the value).
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace PeldeRel.Switch
{
    public static class RegEdit
    {
        public static void Run(string path, string fileName, params string[] values)
        {
            var file = Path.Combine(path, fileName);
            if (!File.Exists(file))
            {
                throw new SwitchException("Die Registrierungsdatei " + file + " wurde nicht gefunden.");
            }

            var script = File.ReadAllText(file);
            for (var i = 0; i < values.Length; i++)
            {
                script = script.Replace("{" + i + "}", values[i]);
            }

            Log.WriteLine("Importiere {0}", file);
            Import(script, file);
        }

        private static void Import(string script, string file)
        {
            RegistryKey key = null;
            try
            {
                foreach (var rawLine in script.Replace("\r\n", "\n").Split('\n'))
                {
                    var line = rawLine.Trim();
                    if (line.Length == 0 || line.StartsWith(";") || line == "REGEDIT4" || line.StartsWith("Windows Registry Editor"))
                    {
                        continue;
                    }

                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        key?.Dispose();
                        key = null;
                        var name = line.Substring(1, line.Length - 2);
                        if (name.StartsWith("-"))
                        {
                            DeleteKey(name.Substring(1));
                        }
                        else
                        {
                            key = OpenRoot(name, out var subKey).CreateSubKey(subKey);
                        }
                        continue;
                    }

                    if (key == null)
                    {
                        throw new SwitchException("Wert ohne Schlüssel in " + file + ": " + line);
                    }
                    SetValue(key, line, file);
                }
            }
            finally
            {
                key?.Dispose();
            }
        }

        private static void DeleteKey(string name)
        {
            var root = OpenRoot(name, out var subKey);
            root.DeleteSubKeyTree(subKey, false);
        }

        private static RegistryKey OpenRoot(string name, out string subKey)
        {
            var separator = name.IndexOf('\\');
            var rootName = separator < 0 ? name : name.Substring(0, separator);
            subKey = separator < 0 ? string.Empty : name.Substring(separator + 1);

            RegistryHive hive;
            switch (rootName.ToUpperInvariant())
            {
                case "HKEY_CLASSES_ROOT": hive = RegistryHive.ClassesRoot; break;
                case "HKEY_CURRENT_USER": hive = RegistryHive.CurrentUser; break;
                case "HKEY_LOCAL_MACHINE": hive = RegistryHive.LocalMachine; break;
                case "HKEY_USERS": hive = RegistryHive.Users; break;
                case "HKEY_CURRENT_CONFIG": hive = RegistryHive.CurrentConfig; break;
                default: throw new SwitchException("Unbekannter Registrierungszweig: " + name);
            }
            return RegistryKey.OpenBaseKey(hive, RegistryView.Registry32);
        }

        private static void SetValue(RegistryKey key, string line, string file)
        {
            string name;
            int position;
            if (line.StartsWith("@"))
            {
                name = string.Empty;
                position = 1;
            }
            else if (line.StartsWith("\""))
            {
                position = 1;
                name = ReadQuoted(line, ref position);
            }
            else
            {
                throw new SwitchException("Ungültige Zeile in " + file + ": " + line);
            }

            var data = line.Substring(position).TrimStart();
            if (!data.StartsWith("="))
            {
                throw new SwitchException("Ungültige Zeile in " + file + ": " + line);
            }
            data = data.Substring(1).Trim();

            if (data == "-")
            {
                key.DeleteValue(name, false);
            }
            else if (data.StartsWith("\""))
            {
                var start = 1;
                key.SetValue(name, ReadQuoted(data, ref start), RegistryValueKind.String);
            }
            else if (data.StartsWith("dword:", StringComparison.OrdinalIgnoreCase))
            {
                key.SetValue(name, unchecked((int)Convert.ToUInt32(data.Substring(6), 16)), RegistryValueKind.DWord);
            }
            else
            {
                throw new SwitchException("Nicht unterstützter Wert in " + file + ": " + line);
            }
        }

        /// <summary>Reads a quoted .reg string from the character after its opening quote; \\ and \" are unescaped.</summary>
        private static string ReadQuoted(string text, ref int position)
        {
            var result = new StringBuilder();
            for (; position < text.Length; position++)
            {
                var c = text[position];
                if (c == '"')
                {
                    position++;
                    return result.ToString();
                }
                if (c == '\\' && position + 1 < text.Length)
                {
                    c = text[++position];
                }
                result.Append(c);
            }
            throw new SwitchException("Nicht abgeschlossene Zeichenkette: " + text);
        }
    }
}
