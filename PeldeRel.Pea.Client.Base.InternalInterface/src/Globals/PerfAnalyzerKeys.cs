/*
 * Holds the string keys for PerfAnalyzer actions, settings changes and startup events, grouped in
 * nested static classes. Each group builds its keys by compile-time concatenation of a shared
 * prefix, a group prefix and a leaf name, giving dotted paths. All members are const, so callers
 * in other assemblies keep the values compiled into them and must be rebuilt when a prefix
 * changes.
 */
namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Schlüsselfelder des PerfAnalyzers
    /// </summary>
    public static class PerfAnalyzerKeys
    {
        /// <summary>
        /// This is private, but the nested classes can still read it because they sit inside
        /// PerfAnalyzerKeys. It is the common root of every full key in this file.
        /// </summary>
        private const string Prefix = "Client.DocTray.";

        /// <summary>
        /// Aktionen des PerfAnalyzers
        /// </summary>
        public static class Actions
        {
            /// <summary>
            /// Gives paths such as "Client.DocTray.Actions.FileSystemWatcher.Enabled" and
            /// "Client.DocTray.Actions.AnalyseDocument.ContextMenu".
            /// </summary>
            private const string PrefixActions = Prefix + "Actions.";

            /// <summary>
            /// Aktivieren des FileSystemWatchers
            /// </summary>
            public const string FileSystemWatcherEnabled = PrefixActions + "FileSystemWatcher.Enabled";

            /// <summary>
            /// Deaktivieren des FileSystemWatchers
            /// </summary>
            public const string FileSystemWatcherDisabled = PrefixActions + "FileSystemWatcher.Disabled";

            /// <summary>
            /// Analyse des Dokuments über Button
            /// </summary>
            public const string AnalyseDocumentButton = PrefixActions + "AnalyseDocument.Button";

            /// <summary>
            /// Analyse des Dokuments über Kontextmenü
            /// </summary>
            public const string AnalyseDocumentContext = PrefixActions + "AnalyseDocument.ContextMenu";
        }

        /// <summary>
        /// Einstellungen des PerfAnalyzers
        /// </summary>
        public static class Settings
        {
            /// <summary>
            /// ChangeTimeSpan resolves to "Client.DocTray.Settings.ChangeTimeSpan". In
            /// AssignmentMapping and SubjectMapping, Base is public and ends with a dot.
            /// ChangeType, ChangeMapping, Add, Delete, Automatic and Manual are bare names with no
            /// prefix. Only Reset holds a full path, and it equals Base + "Reset", for example
            /// "Client.DocTray.Settings.SubjectMapping.Reset".
            /// </summary>
            private const string PrefixSettings = Prefix + "Settings.";

            /// <summary>
            /// Änderung des Zeitraums
            /// </summary>
            public const string ChangeTimeSpan = PrefixSettings + "ChangeTimeSpan";

            /// <summary>
            /// Zuordnung der Auftrags- und Leistungsarten
            /// </summary>
            public static class AssignmentMapping
            {
                /// <summary>
                /// Prefix
                /// </summary>
                public const string Base = PrefixSettings + "AssignmentMapping.";

                /// <summary>
                /// Änderung in der Zuordnung
                /// </summary>
                public const string ChangeType = "ChangeType";

                /// <summary>
                /// Änderung der Zuordnung durch Setzen der zugeordneten Auftragsart
                /// </summary>
                public const string ChangeMapping = "ChangeMapping";

                /// <summary>
                /// Zuordnung wird hinzugefügt
                /// </summary>
                public const string Add = "AddMapping";

                /// <summary>
                /// Zuordnung wird gelöscht
                /// </summary>
                public const string Delete = "DeleteMapping";

                /// <summary>
                /// Zurücksetzen
                /// </summary>
                public const string Reset = PrefixSettings + "AssignmentMapping.Reset";
            }

            /// <summary>
            /// Ausschlussliste der Mandanten
            /// </summary>
            public static class ExclusionList
            {
                /// <summary>
                /// Add resolves to "Client.DocTray.Settings.ExclusionList.Add" and Remove to
                /// "Client.DocTray.Settings.ExclusionList.Remove".
                /// </summary>
                private const string PrefixExclusionList = PrefixSettings + "ExclusionList.";

                /// <summary>
                /// Hinzufügen zur Ausschlussliste
                /// </summary>
                public const string Add = PrefixExclusionList + "Add";

                /// <summary>
                /// Entfernen aus der Ausschlussliste
                /// </summary>
                public const string Remove = PrefixExclusionList + "Remove";
            }

            /// <summary>
            /// Sachgebietszuordnung
            /// </summary>
            public static class SubjectMapping
            {
                /// <summary>
                /// Prefix
                /// </summary>
                public const string Base = PrefixSettings + "SubjectMapping.";

                /// <summary>
                /// Automatische Zuordnung
                /// </summary>
                public const string Automatic = "Automatic";

                /// <summary>
                /// Manuelle Zuordnung
                /// </summary>
                public const string Manual = "Manual";

                /// <summary>
                /// Zurücksetzen
                /// </summary>
                public const string Reset = PrefixSettings + "SubjectMapping.Reset";
            }
        }

        /// <summary>
        /// Startup
        /// </summary>
        public static class Startup
        {
            /// <summary>
            /// Initialize gives "Client.DocTray.Startup.Initialize". The FileSystemWatcher member's
            /// value ends in "FileSystemWatcherAutomatically", which is not its member name.
            /// </summary>
            private const string PrefixStartup = Prefix + "Startup.";

            /// <summary>
            /// Initialisierung des PerfAnalyzers
            /// </summary>
            public const string Initialize = PrefixStartup + "Initialize";

            /// <summary>
            /// Aktivieren des FileSystemWatchers beim Start der PEA
            /// </summary>
            public const string FileSystemWatcher = PrefixStartup + "FileSystemWatcherAutomatically";
        }
    }
}
