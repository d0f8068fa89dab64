/*
 * Holds client field paths; the verbatim strings keep each leading backslash literal.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    public static class SdvClientField
    {
        public const string MandantId = @"\.MandantenId";

        public const string MandantGuid = @"\.Mdtid_Guid";
    }
}
