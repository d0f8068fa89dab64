/*
 * The tray settings that hold the user's import folders (read by ImportFolderManager).
 */
namespace PeldeRel.Dokumentekorb.Business
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using PeldeRel.Dokumentekorb.Public;
    using Torderel.Framework.SettingsModel;

    [Serializable]
    public sealed class ImportFolderSettings : ISettings
    {
        [XmlIgnore]
        public bool IsDirty { get; set; }

        public List<ImportFolderDefinition> ImportFolders { get; set; } = new List<ImportFolderDefinition>();

        public void PrepareSaving()
        {
        }
    }
}
