using System;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Data
{
    /// <summary>
    /// Interface für den Zugriff auf die Dokumentenarten
    /// </summary>
    public interface IDocumentTypeController
    {
        /// <summary>
        /// Gibt die Id eines Dokumententyps anhand seiner Guid zurück
        /// </summary>
        /// <returns>Id des Dokumententyps</returns>
        int? GetDoktypIdByGuid(string doktypGuid);
        
        /// <summary>
        /// Gibt die Id eines Dokumententyps anhand seiner Beschreibung zurück
        /// </summary>
        /// <param name="docTypeDescription">Beschreibung des Dokumententyps</param>
        /// <returns>Id des Dokumententyps</returns>
        int GetDoktypIdByName(string docTypeDescription);
    }
}
