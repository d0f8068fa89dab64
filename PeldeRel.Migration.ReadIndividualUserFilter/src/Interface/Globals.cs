/*
 * Holds the shared constants of the user-filter reader: resource and view keys, a state key, the
 * window title, a denial message and the German headings of the result table. Public const values
 * are copied into referencing assemblies at build time, so changing one means rebuilding those
 * assemblies.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.ReadIndividualUserFilter.Interface
{
    public static class Globals
    {
        public static class ResourceKeys
        {
            public const string WaitingClock = "uhr_32x32";
            public const string WaitingText = "Individuelle Benutzerfilter werden ausgelesen...";
        }

        public static class SmartPartKeys
        {
            public const string WaitingSmartPart = "PeldeRel.Migration.ReadIndividualUserFilter.SmartParts.WaitingSmartPart";
            public const string ResultSmartPart = "PeldeRel.Migration.ReadIndividualUserFilter.SmartParts.ResultSmartPart";
        }

        public static class StateKeys
        {
            public const string DmsClassicQueries = "PeldeRel.Migration.ReadIndividualUserFilter.StateKeys.DmsClassicQueries";
        }

        /// <summary>
        /// Maps a zero-based column index to its heading, for nine columns from 0 to 8. Only the
        /// property reference is read-only, so the dictionary itself stays mutable and is shared by
        /// every caller.
        /// </summary>
        public static Dictionary<int, string> ColumnHeadlines { get; } = new Dictionary<int, string>
        {
            {0, "ID"},
            {1, "Bezeichnung"},
            {2, "Beschreibung"},
            {3, "Vollständiger Name"},
            {4, "Anmeldename"},
            {5, "Feld"},
            {6, "Operator"},
            {7, "Wert"},
            {8, "Und/Oder"}
        };

        public static class ApplicationInfo
        {
            public const string Title = "Individuelle Benutzerfilter";
        }

        public static class Messages
        {
            public const string ExecutionDeniedMessage = "Dieses Programm kann nur von Haupt-Administratoren der Benutzer- und Rechteverwaltung ausgeführt werden.";
        }
    }
}
