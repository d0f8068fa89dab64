using System;
using System.Collections.Generic;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using System.Data;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Manager für die Zuordnunge der 'an Kanz.DB-Vorsysteme gelieferten Daten' und der Datenarten
    /// </summary>
    public interface IPeaAssignmentMappingManager
    {
        /// <summary>
        /// Gibt eine Liste der Mappings für die Auftrags- und Leistungsarten zurück
        /// </summary>
        /// <returns>die Liste der 'an Kanz.DB-Vorsysteme gelieferten Daten' und der Datenarten</returns>
        AssignmentMappingDictionary GetDefaultMappings();

        /// <summary>
        /// Gibt die Mappings aller Dokumentarten zurück
        /// </summary>
        /// <returns>Liste der Mappings einer Dokumentart</returns>
        AssignmentMappingDictionary GetMappings();

        /// <summary>
        /// Gibt die Mappings der Dokumentart in der entsprechenden PROFILE_ID zurück
        /// </summary>
        /// <param name="doktypGuid">Identifikator der Dokumentart
        /// null für Gruppen bzw. Null-Knoten bzw. DokTyp-Guid</param>
        /// <returns>Liste der Mappings einer Dokumentart</returns>
        IList<Assignment> GetMapping(string doktypGuid);

        /// <summary>
        /// Gibt die Mappings der Dokumentart in der angegebenen PROFILE_ID zurück
        /// </summary>
        /// <param name="doktypId">Identifikator der Dokumentart
        /// null oder für Gruppen bzw. Null-Knoten bzw. DokTyp-Guid</param>
        /// <returns>Liste der Mappings einer Dokumentart</returns>
        IList<Assignment> GetMapping(int? doktypId);

        /// <summary>
        /// Gibt die Liste der Auftragsarten anhand der Liste der Assignment-Objekte zurück.
        /// </summary>
        List<string> GetOrderTypes(IList<Assignment> assignmentMappings);

        /// <summary>
        /// Gibt die Liste der Auftragsarten und Leistungsarten zurück
        /// </summary>
        /// <param name="assignmentTypes">Auftrags- und Leistungsarten als DataTable (Guid, ShortName, Name)</param>
        /// <param name="serviceTypes">Leistungsart (Guid, Name)</param>
        void GetAssignmentAndServiceTypes(out DataTable assignmentTypes, out IDictionary<string, string> serviceTypes);

        /// <summary>
        /// Gibt den Typnamen des Mappings anhand seiner Guid zurück 
        /// </summary>
        /// <param name="assignment">Assignment</param>
        /// <returns>Name der Auftrags- bzw. Leistungsart</returns>
        string GetTypeName(Assignment assignment);
        
        /// <summary>
        /// Prüft ob die gegebenen AssignmentType und ServiceType im Mapping vorhanden sind
        /// </summary>
        /// <param name="serviceTypeGuid">GUID des ServiceType</param>
        /// <param name="assignmentTypeName">Name des AssignmentType</param>
        /// <returns>true wenn beide im Mapping vorhanden sind</returns>
        bool IsServiceTypeMappedToAssignmentType(string serviceTypeGuid, string assignmentTypeName);

        /// <summary>
        /// Schreibt die Mappings der DokumentKlassen zurück in die DB
        /// </summary>
        /// <param name="mappings">Liste der Mappings der DokumentKlassen</param>
        /// <returns><c>True</c> wenn das Speichern erfolgreich war ansonsten <c>False</c></returns>
        bool SaveMappingList(AssignmentMappingDictionary mappings);
    }
}
