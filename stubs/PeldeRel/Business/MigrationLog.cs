// Stand-in for the new DMS: one entry of the migration log (a classic document and its migration result).
namespace PeldeRel.Business
{
    public class MigrationLog
    {
    }
}
