/*
 * Holds the global import folder settings read from the config file and supplies their defaults:
 * an empty import path and deletion of import directory settings switched on. It implements
 * IGlobalImportFolderSettings so the business configuration can consume it through that interface.
 */
using PeldeRel.Business.Configuration;

namespace PeldeRel.Migration.Interface.Business
{
    /// <summary>
    /// Class used to hold the configuration available in the config file for the global import folder settings
    /// </summary>
    public class GlobalImportFolderSettings : IGlobalImportFolderSettings
    {
        /// <summary>
        /// Gets or sets the ImportPath
        /// </summary>
        public string ImportPath { get; set; }

        /// <summary>
        /// Gets or sets the DeleteImportDirectorySettings
        /// </summary>
        public bool DeleteImportDirectorySettings { get; set; }

        /// <summary>
        /// Default values for GlobalImportFolderSettings
        /// </summary>
        public static GlobalImportFolderSettings DefaultGlobalImportFolderSettings
        {
            get
            {
                // Each read of the property builds a fresh instance, so a caller that changes the
                // returned defaults never alters what the next caller gets.
                return new GlobalImportFolderSettings
                {
                    // The import path is empty string because we still need a place holder in the config file
                    // without having to guess a specifig folder.
                    ImportPath = string.Empty,
                    DeleteImportDirectorySettings = true
                };
            }
        }
    }
}
