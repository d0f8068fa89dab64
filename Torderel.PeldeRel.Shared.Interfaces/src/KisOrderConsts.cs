/*
 * Holds the exact state text for a completed KIS order; comparisons need this spelling.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Order consts for the KIS-Interface
    /// </summary>
    public static class KisOrderConsts
    {
        public const string OrderStateCompleted = "Erledigt";
    }
}
