/*
 * Values of the SYSINDEXSTATE column that callers name instead of writing the number: Dirty marks a
 * changed record for reindexing (as the master-data transfer writes 0 on update), and records at or
 * above WfTransformCaseFileToDoc (65000) count as removed, so lookups keep only rows below it.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public static class SysIndexState
    {
        public const int Dirty = 0;

        public const int WfTransformCaseFileToDoc = 65000;
    }
}
