/*
 * Folder and file names for the data-quality tool, without path separators.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class DataQualityKeys
    {
        public const string Folder = @"DQTool";

        public const string Exe = @"Torderel.PeldeRel.DQTool.exe";
    }
}
