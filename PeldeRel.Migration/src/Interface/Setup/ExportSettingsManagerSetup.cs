/*
 * The export settings section the ExportSettingsManager reads from the configuration (written here, the original is
 * not in the repo): the folder an export writes to (empty: the import folder of the active data path) and whether the
 * export is for an ELO archive.
 *   <ExportSettingsManagerSetup><ExportPath>D:\Export</ExportPath><EloExport>true</EloExport></ExportSettingsManagerSetup>
 */
namespace PeldeRel.Migration.Interface.Setup
{
    public class ExportSettingsManagerSetup
    {
        public string ExportPath { get; set; }

        public bool EloExport { get; set; }
    }
}
