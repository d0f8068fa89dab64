/*
 * Scanner settings that a driver wrapper exposes for reading and writing, together with the pixel
 * and resolution type enums they use.
 */
namespace PeldeRel.Extensions.Scanning.Processing.Interface
{
    public enum PixelType
    {
        Unknown = 0,

        /// <summary>
        /// Black white
        /// </summary>
        BW = 1,
        
        /// <summary>
        /// Color
        /// </summary>
        RGB = 2
    }

    /// <summary>
    /// List of resolution types
    /// </summary>
    public enum ResolutionTyp
    {
        /// <summary>
        /// Normal resolution
        /// </summary>
        Normal,
        /// <summary>
        /// Fine resolution
        /// </summary>
        Fine
    }

    /// <summary>
    /// The WIA implementation writes these straight to the device: PixelType Unknown is written as
    /// the text intent, and Resolution rounds up to a supported horizontal value.
    /// </summary>
    public interface IScanProperties
    {
        bool FeederEnabled { get; set; }
        bool DuplexEnabled { get; set; }
        PixelType PixelType { get; set; }
        int Resolution { get; set; }
    }
}
