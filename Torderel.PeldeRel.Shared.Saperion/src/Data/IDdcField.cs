/*
 * One field of an archive's definition (DDC); a field with a lookup table has its SQL (LookupTableDef) and the
 * column it shows (LookupTableField).
 */
namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    public interface IDdcField
    {
        string Name { get; }

        bool HasLookupTable { get; }

        string LookupTableDef { get; }

        string LookupTableField { get; }
    }
}
