using System.Collections.Generic;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Manager für die SubjectMapping
    /// </summary>
    public interface IPeaSubjectMappingManager
    {
        /// <summary>
        /// Gibt die Liste der Sachgebietsmappings zurück
        /// </summary>
        /// <returns>Die Liste der Mappings zwischen "an Kanz.DB-Vorsysteme gelieferte Daten" und Sachgebiete</returns>
        SubjectMappingDictionary GetSubjectMappings();

        /// <summary>
        /// Aktualisiert das Sachgebietsmapping für den angegebenen Dokumententyp und sein Mapping
        /// </summary>
        /// <param name="docType">Doctype</param>
        /// <param name="subjectMapping">Zugeöhöriges Sachgebietsmapping</param>
        /// <returns><c>True</c> wenn das schreiben des Mappings erfolgreich war ansonsten <c>False</c></returns>
        bool UpdateSubjectMappings(int docType, SubjectMapping subjectMapping);

        /// <summary>
        /// Gibt die Liste der Sachgebiete mit dem Namen als Key
        /// </summary>
        /// <returns>Liste der Sachgebiete mit Name als Key</returns>
        IDictionary<string, string> GetSubjectEntries();
        
        /// <summary>
        /// Eine DictionaryEntry in der die Mappings zurückgesetzt sind
        /// </summary>
        /// <returns>Eine DictionaryEntry in der die Mappings von PEA vorgefertigt sind</returns>
        SubjectMappingDictionary ResetMappings(SubjectMappingDictionary subjectMappingDictionary);
        
        /// <summary>
        /// Versucht bei geänderter Kopiervorlagen die vorhandenen Kopiervorlage den änderbaren vorgaben zuzuordnen
        /// </summary>
        /// <param name="subjectMappingDictionary">Die Liste der DokumentTypen ohne zugeordnete Kopiervorlagen</param>
        /// <param name="subjectEntries">Liste der Kopiervorlagen</param>
        /// <returns>true wenn automatische Zuordnung erfolgreich war</returns>
        bool TryAutoMapping(SubjectMappingDictionary subjectMappingDictionary, IDictionary<string, string> subjectEntries);
        
        /// <summary>
        /// Schreibt die Sachgebiete in die DB
        /// </summary>
        /// <param name="changedMappings">Eine Liste der Documentarten mit den angepassten Sachgebity</param>
        /// <returns><c>True</c> wenn das schreiben des Mappings erfolgreich war ansonsten <c>False</c></returns>
        bool SaveSubjectMappingList(SubjectMappingDictionary changedMappings);

        /// <summary>
        /// Gibt die Id des der Dokumentart zugeordneten Sachgebiets zurück
        /// </summary>
        /// <param name="docType">Dokumentart</param>
        /// <returns>Sachgebietsid</returns>
        string GetMappedSubjectId(int docType);

        /// <summary>
        /// Gibt die Id des Dokumententyp anhand seiner Beschreibung zurück.
        /// </summary>
        /// <param name="documentTypeDescription">Dokumentbeschreibung</param>
        /// <returns>Id</returns>
        int GetDocumentTypeId(string documentTypeDescription);
    }
}
