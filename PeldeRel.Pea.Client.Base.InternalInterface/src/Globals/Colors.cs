using System.Drawing;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Farben
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// Hintergrundfarbe (sorry, Amerika)
        /// </summary>
        public static Color Background = Color.FromArgb(243, 242, 239);
    }
}
