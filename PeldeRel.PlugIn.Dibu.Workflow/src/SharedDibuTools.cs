/*
 * Finds the viewer command for a document link token in custom.ini and turns it into a Process
 * whose arguments carry the document id. GetCommand reads sections through
 * GetPrivateProfileSection, splits them into key/value pairs and matches keys case-insensitively
 * with the current culture. If the token's own section has no command, it falls back to the config
 * section. GetProcess splits the command into program and arguments with a regular expression and
 * substitutes %1. Both public methods trap every exception, write a trace error and return an
 * empty string or null, so callers must check for these.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace PeldeRel.PlugIn.Dibu.Workflow
{
    public class SharedDibuTools
    {
        /// <summary>
        /// Zeichen zum Kapseln von Strings
        /// </summary>
        private const char QuoteMark = '"';

        /// <summary>
        /// Extern dllimport des WindowsApi-Befehls zum lesen einer INI-Datei
        /// </summary>
        /// <param name="strSectionName">Section zum Lesen</param>
        /// <param name="pReturnedString">Zeiger auf den returnwert</param>
        /// <param name="nSize">Anzahl Zeichen</param>
        /// <param name="strFileName">Name der INI-Datei</param>
        [DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileSection", CharSet = CharSet.Ansi)]
        private static extern uint GetPrivateProfileSection(
            [In][MarshalAs(UnmanagedType.LPStr)] string strSectionName,
            [In] IntPtr pReturnedString,
            [In] uint nSize,
            [In][MarshalAs(UnmanagedType.LPStr)] string strFileName);

        /// <summary>
        /// Liest das Command mit den angegebenen Kürzeln aus der ContentServer-Datenquelle.
        /// </summary>
        /// <param name="iniFile">Die Konnektordatenquelle.</param>
        /// <param name="token">Das zu suchende Kürzel.</param>
        /// <returns>Gefundendes Command.</returns>
        public static string GetCommand(string iniFile, string token)
        {
            // Any failure below ends here as an empty string. This includes a missing custom.ini,
            // a missing command entry and a key repeated within a section.
            try
            {
                return AnalysizeCustomIniFile(iniFile, token);
            }
            catch (Exception exc)
            {
                Trace.TraceError("Für das im Beleglink verwendete Kürzel '" + token + "' konnte in der Konfiguration kein Eintrag gefunden werden.", exc);
                return String.Empty;
            }
        }

        /// <summary>
        /// Erstellt ein neues ProcessObject für den adäquaten Aufruf des DMS.
        /// </summary>
        /// <param name="command">COMMAND-Parameter aus der ShellActions.txt/ custom.shl des CONNECT DMS.</param>
        /// <param name="documentId">DMS-ID des aufzurufenden Dokuments.</param>
        /// <returns>Instanz eines erstellten Process-Objektes oder Null, falls versagt.</returns>
        public static Process GetProcess(string command, string documentId)
        {
            try
            {
                return GetCustomBelegProcess(command, documentId);
            }
            catch (Exception exc)
            {
                Trace.TraceError("Der Prozess zur Anzeige des Beleges konnte nicht erstellt werden.", exc);
            }

            return null;
        }

        /// <summary>
        /// Analysiert das Command aus der Custom.ini.
        /// </summary>
        /// <param name="iniPath">Installationspfad des Konnektors.</param>
        /// <param name="token">Kürzel in der Datenkonfiguration.</param>
        /// <returns>Command aus der Custom.ini.</returns>
        private static string AnalysizeCustomIniFile(string iniPath, string token)
        {
            // iniPath names a directory; custom.ini is looked up inside it.
            string iniFile = System.IO.Path.Combine(iniPath, "custom.ini");
            if (!File.Exists(iniFile))
            {
                throw new Exception("Custom.ini konnte nicht gefunden werden.");
            }

            string command;
            // Lookup order is the key command in the section named after the token, then command1
            // in [config], then command in [config]; the first hit wins and is trimmed. For token
            // AB with no [AB] section and a [config] section holding both command1 and command,
            // command1 is returned.
            if (GetPrivateProfileString(token, "command", out command, iniFile))
            {
                // falls Datenquelle für dieses Kürzel gefunden wurde
                return command.ToString().Trim();
            }

            if (GetPrivateProfileString("config", "command1", out command, iniFile))
            {
                // falls diese Datenquelle vor der CONFIG-Datenquelle kommt
                return command.ToString().Trim();
            }

            if (GetPrivateProfileString("config", "command", out command, iniFile))
            {
                // falls für die in der ConfigDatenquelle angegebene Datenquelle kein Eintrag mehr gefunden wurde
                return command.ToString().Trim();
            }

            throw new Exception("COMMAND-Eintrag konnte in Custom.ini nicht gefunden werden.");
        }

        /// <summary>
        /// Gibt das Process-Objekt zur Anzeige des Beleges zurück.
        /// </summary>
        /// <param name="iniCommand">Command aus der Custom.ini.</param>
        /// <param name="docId">DMS-ID des aufzurufenden Dokumentes.</param>
        /// <returns>Instanz des Process-Objektes.</returns>
        private static Process GetCustomBelegProcess(string iniCommand, string docId)
        {
            string validateCommand;

            // Each repetition matches either a quoted token, captured without its quotes in group
            // 1, or an unquoted token without spaces, captured in group 2. Because of the +, .NET
            // keeps the capture of every repetition, so the two groups together hold all tokens of
            // the command.
            const string Mask = @"^(?:""([^""]*)""\s*|([^""\s]+)\s*)+";

            // The captures of both groups are merged and ordered by Index to restore source order,
            // and the first token becomes the program name, wrapped in quotes again. An empty
            // command produces no captures, so taking element 0 throws and GetProcess returns
            // null.
            var regex = Regex.Match(iniCommand, Mask);

            if (regex.Groups.Count < 3)
                throw new Exception("COMMAND-Eintrag konnte nicht gelesen werden.");

            // ExePath: wir gehen davon aus, dass man hier einen quoted String hat. Falls nicht, wird die Stelle genommen, wo das Leerzeichen steht.
           validateCommand = QuoteMark + regex.Groups[1].Captures.Cast<Capture>().Concat(regex.Groups[2].Captures.Cast<Capture>()).OrderBy(x => x.Index).ToArray()[0].Value + QuoteMark;

            // With only one token the arguments stay empty.
            string paramString = string.Empty;
            // Parameterstring...
            if (regex.Groups[1].Captures.Count + regex.Groups[2].Captures.Count > 1)
            {
                // The arguments start one character before the second token, which keeps its
                // opening quote if it was quoted; otherwise Trim removes the leading space. For
                // "C:\V\v.exe" /doc %1 the second token starts at index 13, so Substring(12) gives
                // " /doc %1". After Trim and the %1 replacement with 4711, the arguments are /doc
                // 4711.
                paramString = iniCommand.Substring(regex.Groups[1].Captures.Cast<Capture>().Concat(regex.Groups[2].Captures.Cast<Capture>()).OrderBy(x => x.Index).ToArray()[1].Index - 1).Trim();
            }
            // The process is returned configured but not started.
            return new Process()
            {
                StartInfo = new ProcessStartInfo(validateCommand)
                {
                    WindowStyle = ProcessWindowStyle.Normal,
                    Arguments = paramString.Replace("%1", docId)
                }
            };
        }

        /// <summary>
        /// Tausche die Aufruffunktion GetPrivateProfileString durch die definitiv korrekte (aus pi_win32) aus, wegen Unicode-Problem im Finden nationaler Silben (Groß-und Kleinschreibung).
        /// </summary>
        /// <param name="sectionName">Name der Sektion, aus der die Werte geholt werden sollen.</param>
        /// <param name="keyname">Key, nach dem zu suchen ist</param>
        /// <param name="destBuffer">Hier erfolgt die Datenausgabe.</param>
        /// <param name="iniFile">Name der ini-Datei</param>
        /// <returns>True, wenn gefunden, Datenausgabe im destBuffer.</returns>
        private static bool GetPrivateProfileString(string sectionName, string keyname, out string destBuffer, string iniFile)
        {
            // Every key of the section is compared, so when two keys differ only in case, the one
            // enumerated later overwrites destBuffer. destBuffer stays empty when nothing matches.
            bool found = false;
            Dictionary<string, string> allKeys = GetAllKeysInIniFileSection(sectionName, iniFile);
            destBuffer = string.Empty;
            foreach (KeyValuePair<string, string> item in allKeys)
            {
                if (string.Equals(item.Key, keyname, StringComparison.CurrentCultureIgnoreCase))
                {
                    found = true;
                    destBuffer = item.Value;
                }
            }
            return found;
        }

        /// <summary>
        /// Create a Dictionary with all the Keys and their values of a given ini File Section.
        /// </summary>
        /// <param name="strSectionName">Name der Sektion</param>
        /// <param name="strIniFileName">Name der ini-Datei</param>
        /// <returns>Ergebnisdictionary, enthält alle Schlüssel aus der zugrunde liegenden Section</returns>
        private static Dictionary<string, string> GetAllKeysInIniFileSection(string strSectionName, string strIniFileName)
        {
            // This is a fixed buffer of 32767 bytes. GetPrivateProfileSection fills it with ANSI
            // key=value strings, each ending in a zero byte, and returns the number of characters
            // copied, which bounds the loop below.
            var userNamePointer = Marshal.AllocHGlobal(32767);
            var returnList = new Dictionary<string, string>();
            try
            {
            var intRetVal = default(uint);

            intRetVal = GetPrivateProfileSection(strSectionName, userNamePointer, 32767, strIniFileName);

            long strStartPosition = userNamePointer.ToInt64();
            long strEndPosition = strStartPosition + intRetVal;

            while (strStartPosition < strEndPosition)
            {
                string line;
                var keyValue = new string[2];
                // Reads up to the next zero byte; advancing by Length + 1 skips that terminator to
                // reach the following entry.
                line = Marshal.PtrToStringAnsi(new IntPtr(strStartPosition));
                if (line == null)
                    break;
                // Splits at the first = only, so values may themselves contain =. Lines without =
                // are skipped, and a repeated key makes Add throw.
                keyValue = line.Split(new[] { '=' }, 2);
                if (keyValue.Length > 1)
                    returnList.Add(keyValue[0].Trim(), keyValue[1].Trim());
                strStartPosition += line.Length + 1;
            }
            }
            finally
            {
            // Releasing the buffer here is possible because PtrToStringAnsi has already copied
            // every line into managed strings.
            Marshal.FreeHGlobal(userNamePointer);
            }

            return returnList;
        }
    }
}
