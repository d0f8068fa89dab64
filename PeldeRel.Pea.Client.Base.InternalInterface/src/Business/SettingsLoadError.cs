using System;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Mögliche Fehler beim Laden der PEA-Settings
    /// </summary>
    [Flags]
    public enum SettingsLoadError
    {
        /// <summary>
        /// Kein Fehler
        /// </summary>
        None = 0,

        /// <summary>
        /// Fehler bei Datenbankzugriff
        /// </summary>
        Database = 1,

        /// <summary>
        /// Fehler bei Serviceaufruf
        /// </summary>
        Services = 2, 

        /// <summary>
        /// Sonstiger Fehler
        /// </summary>
        Other = 4
    }

    /// <summary>
    /// Mögliche Fehler beim Speichern der PEA-Settings
    /// </summary>
    [Flags]
    public enum SettingsSaveError
    {
        /// <summary>
        /// Kein Fehler
        /// </summary>
        None = 0,

        /// <summary>
        /// Fehler beim Speichern des PEA-Setups
        /// </summary>
        Setup = 1,

        /// <summary>
        /// Ausschlussliste
        /// </summary>
        ExclusionList = 2,
        
        /// <summary>
        /// Sachgebiet-Mapping
        /// </summary>
        SubjectMapping = 4,

        /// <summary>
        /// Auftrag/Leistung-Mapping
        /// </summary>
        AssignmentMapping = 8,

        /// <summary>
        /// Konfiguration
        /// </summary>
        Configuration = 16,

        /// <summary>
        /// Sonstiger Fehler
        /// </summary>
        Other = 32,

        /// <summary>
        /// No settings given to save (the classic DMS client, 003)
        /// </summary>
        MissingSettings = 64,

        // The names the client base's save manager (053) uses for the same failures.
        ExcludedClients = ExclusionList,
        SubjectMappings = SubjectMapping,
        AssignmentMappings = AssignmentMapping,
        FileTimeWaitingForProcessing = Configuration,

        // The names the new DMS client's settings manager (039) uses.
        Ok = None,
        PeaSettingsEmpty = MissingSettings
    }
}
