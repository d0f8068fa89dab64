/*
 * Ranks confidence from None (0) to High (3), so values compare in order.
 */
namespace Torderel.DocumentViewer.Contracts.Enums
{
    /// <summary>
    /// Konfidenz eines Markers
    /// </summary>
    public enum MarkerConfidence
    {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3
    }
}
