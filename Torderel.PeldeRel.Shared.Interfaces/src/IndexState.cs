/*
 * Values of the SYSINDEXSTATE column: from Deleted (65000) on, a row counts as deleted.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public static class IndexState
    {
        public const int Deleted = 65000;
    }
}
