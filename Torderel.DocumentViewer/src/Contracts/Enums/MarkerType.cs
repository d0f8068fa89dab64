/*
 * No explicit values, so Keyword = 0, GpInfo = 1, Text = 2.
 */
namespace Torderel.DocumentViewer.Contracts.Enums
{
    /// <summary>
    /// Typen von Markern
    /// </summary>
    public enum MarkerType
    {
        Keyword,

        GpInfo,

        Text
    }
}
