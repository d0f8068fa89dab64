/*
 * Pairs a numeric data path id with its path string.
 */
namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteExtendedMigrationDataPath
    {
        public int DataPathId { get; set; }
        public string DataPath { get; set; }       
    }
}
