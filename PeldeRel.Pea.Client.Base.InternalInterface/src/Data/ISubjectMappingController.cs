using System.Data.SqlClient;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Data
{
    /// <summary>
    /// Repräsentiert den Datenbankzugriff auf Sachgebietsmappings
    /// </summary>
    public interface ISubjectMappingController
    {
        /// <summary>
        /// Gibt die Liste der Sachgebietsmappings zurück
        /// </summary>
        /// <returns>die Liste der Sachgebietsmappings zurück</returns>
        SubjectMappingDictionary GetSubjectMappings();

        /// <summary>
        /// Gibt die Id des den Dokumententyp zugeordneten Sachgebiets zurück
        /// </summary>
        /// <param name="docType">Dokumententyp</param>
        /// <returns>die Id des den Dokumententyp zugeordneten Sachgebiets</returns>
        string GetMappedSubjectId(int docType);

        /// <summary>
        /// Aktualisiert das Sachgebietsmapping für den angegebenen Dokumententyp und sein Mapping
        /// </summary>
        /// <param name="docType">Dokumententyp</param>
        /// <param name="subjectMapping">Zugeöhöriges Sachgebietsmapping</param>
        /// <returns><c>True</c> wenn das schreiben des Mappings erfolgreich war ansonsten <c>False</c></returns>
        bool WriteSubjectMapping(int docType, SubjectMapping subjectMapping);
    }
}
