/*
 * Contract for finding where DMS-Classic exports to and where the user chose to import from, and
 * for reading and saving the remote service mode.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Interface
{
    public interface IExportSettingsManager
    {
        /// <summary>
        /// Read exportpath from DMS-Classic from subkey in registry.
        /// </summary>
        /// <returns>Path of exportdirectory.</returns>
        string GetExportPath();


        /// <summary>
        /// Read importdirectory defin by user in dialog.
        /// </summary>
        /// <returns>Importdirectory</returns>
        string GetImportPath();

        /// <summary>
        /// Reports whether the export is an Elo export.
        /// </summary>
        bool IsEloExport();

        /// <summary>
        /// Modus des Remote-Services
        /// </summary>
        /// <returns><see cref="RemoteServiceMode"/></returns>
        RemoteServiceMode GetServiceMode();

        /// <summary>
        /// Persists the mode, which GetServiceMode then reads back.
        /// </summary>
        void SaveServiceMode(RemoteServiceMode remoteServiceMode);

        /// <summary>
        /// Determines whether an export path is defined.
        /// </summary>
        /// <returns><c>true</c> if an export path is defined, otherwise<c>false</c></returns>
        bool IsExportPathDefined();
    }
}
