using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using System.ComponentModel;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Schnittstelle zum Speichern der Einstellungen
    /// </summary>
    public interface IPeaSaveManager
    {

        /// <summary>
        /// Zum Speichern des Zeitbereichs
        /// </summary>
        /// <param name="timeSpan">Der zuletzt aktive Zeitbereich</param>
        /// <returns>Gibt Fehler zurück, falls das Speichern gescheitert ist</returns>
        SettingsSaveError SaveTimeSpan(string timeSpan);

        /// <summary>
        /// Zum Speichern der Ausschlussliste
        /// </summary>
        /// <param name="excludedClients">Ausgeschlossene Mandanten</param>
        /// <param name="clientsToRemove">Zu löschende Mandanten</param>
        /// <returns>Gibt Fehler zurück, falls die Ausschlussliste nicht gespeichert werden konnte</returns>
        SettingsSaveError SaveExcludedClients(BindingList<ITaxClient> excludedClients, BindingList<ITaxClient> clientsToRemove);

        /// <summary>
        /// Zum Speichern der Sachgebietszuordnung
        /// </summary>
        /// <param name="subjectMappings">Liste der sich geänderte Zuordnung zwischen Dokumentenarten und Sachgebieten</param>
        /// <returns>Gibt Fehler zurück, falls die Sachgebietszuordnung nicht gespeichert werden konnte</returns>
        SettingsSaveError SaveSubjectMappings(SubjectMappingDictionary subjectMappings);

        /// <summary>
        /// Speichert die Auftrag/Leistungsart-Zuordnung
        /// </summary>
        /// <param name="assignmentMappings">Liste der sich geänderte Zuordnung zwischen Dokumentenarten und Auftragsarten/Leistungsarten</param>
        /// <returns>Gibt Fehler zurück, falls Auftrags-/Leistungsart-Zuordnung nicht gespeichert werden konnte</returns>
        SettingsSaveError SaveAssignmentMappings(AssignmentMappingDictionary assignmentMappings);

        /// <summary>
        /// Zum Speichern der PEA-Settings
        /// </summary>
        /// <param name="peaSettings">PEA-Settings</param>
        /// <returns>Gibt Fehler zurück, falls die PEA-Settings nicht gespeichert werden konnten</returns>
        SettingsSaveError SaveSettings(IPeaSettings peaSettings);
        
        /// <summary>
        /// Zum Laden der PEA-Settings
        /// </summary>
        /// <returns>Gibt die PEA-Settings zurück oder null, falls die PEA-Setting nicht geladen werden konnten.</returns>
        T LoadSettings<T>() where T : IPeaSettings;
    }
}
