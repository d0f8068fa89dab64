using System.Collections.Generic;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Data
{
    /// <summary>
    /// Data Controller für Auftrags-/Leistungsartmappings
    /// </summary>
    public interface IAssignmentMappingController
    {
        /// <summary>
        /// Gibt Liste der Mappings für die Auftrags- und Leitungsarten
        /// </summary>
        /// <param name="getDefaults">Rückgabe DefaultMapping bzw. User definiertem Mapping</param>
        /// <returns>Auftrags- und Leistungsarten Mappings</returns>
        AssignmentMappingDictionary GetMappings(bool getDefaults);

        /// <summary>
        /// Gibt Liste der Assignments mit einer DokTypId zurück
        /// </summary>
        /// <param name="doktypId">DocType</param>
        /// <returns>Gefunden Assignments</returns>
        List<Assignment> GetMapping(int doktypId);

        /// <summary>
        /// Fügt Mapping hinzu bzw. updated ein vorhandenes Mapping
        /// </summary>
        /// <param name="assignmentMapping">Mapping</param>
        bool SetMapping(int key, Assignment assignmentMapping);

        /// <summary>
        /// Löscht alle benutzerdefinierten Auftrags- und Leistungsart Mappings
        /// </summary>
        void DeleteMappings();
    }
}
