// Stand-in for the new DMS: the migration log of the business layer (per-document results of a migration run).
namespace PeldeRel.Business.Indexing
{
    public interface IMigrationLogger
    {
    }
}
