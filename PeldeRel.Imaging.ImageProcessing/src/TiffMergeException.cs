/*
 * Adds nothing but a message-only constructor to FrameworkException, so merge failures can be
 * caught as their own type.
 */
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Imaging.ImageProcessing
{
    public class TiffMergeException : FrameworkException
    {
        public TiffMergeException(string message) : base(message) { }
    }
}
