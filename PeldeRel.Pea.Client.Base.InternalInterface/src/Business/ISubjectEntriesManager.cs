using System.Collections.Generic;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Manager zum Abrufen der bekannten Sachgebiete
    /// </summary>
    public interface ISubjectEntriesManager
    {
        /// <summary>
        /// Gibt die Liste der Sachgebiete mit dem Namen als Key
        /// </summary>
        /// <returns>Liste der Sachgebiete mit dem Namen als Key</returns>
        IDictionary<string, string> GetSubjectEntries();
    }
}
