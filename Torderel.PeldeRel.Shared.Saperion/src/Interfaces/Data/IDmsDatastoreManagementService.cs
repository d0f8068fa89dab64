/*
 * Declares two datastore queries that report success as a bool and hand back their data through an
 * out parameter holding a read-only collection of strings. One generates running numbers for an
 * archive, and the other fetches the allowed values of a text field.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Data
{
    public interface IDmsDatastoreManagementService
    {
        /// <summary>
        /// Generiert die gewünschte Anzahl von laufenden Nummern für die angegebene Akte (Datenspeicher)
        /// </summary>
        /// <param name="archiveName">Akte, für die die lfd. Nummern generiert werden sollen</param>
        /// <param name="countNumbers">Anzahl der zu generierenden lfd. Nummern</param>
        /// <param name="resultingList">Strings mit dem Inhalt der lfd. Nummern</param>
        /// <returns>Erfolg der Operation</returns>
        bool GetArchiveNumbers(string archiveName, int countNumbers, out IReadOnlyCollection<string> resultingList);

        /// <summary>
        /// Hole eine Liste von zulässigen Werten für ein Textfeld (per SAKey definiert).
        /// </summary>
        /// <param name="tableName">Tabelle, zu der das Feld gehört.</param>
        /// <param name="fieldName">Feld für das die Werteliste geholt werden soll.</param>
        /// <param name="fieldValues">Liste von gültigen Werten.</param>
        /// <returns>Boolean, Erfolg der Operation.</returns>
        bool GetFieldValues(string tableName, string fieldName, out IReadOnlyCollection<string> fieldValues);
    }
}
