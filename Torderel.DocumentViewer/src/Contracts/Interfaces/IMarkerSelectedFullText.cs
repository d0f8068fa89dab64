namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    /// <summary>
    /// Marker that needs to know position in String before or after referring to MarkerSelection Call
    /// </summary>
    public interface IMarkerSelectedFullText
    {
        /// <summary>
        /// Row in String
        /// </summary>
        int Row { get; set; }

        /// <summary>
        /// Position in Row
        /// </summary>
        int PositionInRow { get; set; }
    }
}
