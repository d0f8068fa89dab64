/*
 * Declares searches that fetch one IDmsDocument from an archive, using a mask name and one or more
 * condition strings.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Data
{
    public interface IDmsDocumentSelectionService
    {
        /// <summary>
        /// DmsDokument(-e) per ID-Suche aus dem DMS holen.
        /// </summary>
        /// <param name="archiveName">Akte, in der gesucht werden soll.</param>
        /// <param name="maskName">Maske, für den Rückgabewerte-Regelsatz.</param>
        /// <param name="conditions">Suchbedingungen (1 - n Stück)</param>
        IDmsDocument SelectDmsDocument(string archiveName, string maskName, params string[] conditions);

        /// <summary>
        /// DmsDokumente per Suche aus dem DMS holen. Wenn validateDocument, wird das angegebene DMs Dokument validiert, sonst gelesen.
        /// </summary>
        IDmsDocument SelectDmsDocument(string archiveName, string maskName, bool validateDocument, out IDmsDocument sickDocument, params string[] conditions);
    }
}
