/*
 * Holds the migration run settings: block size, timeout, whether to migrate annotations and
 * revisions, and whether to ignore errors.
 */
namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteMigrationConfiguration
    {
        public int BlockSize { get; set; }
        public int Timeout { get; set; }
        public bool MigrateAnnotations { get; set; }
        public bool MigrateRevisions { get; set; }
        public bool IgnoreErrors { get; set; }
    }
}
