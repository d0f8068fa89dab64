/*
 * Exposes this namespace's full name as a static trace category string, taken from the Namespace
 * class's own Type.Namespace when the type is initialized.
 */
namespace Torderel.PeldeRel.AppComponents.Presentation
{
    #region Namespace
    internal sealed class Namespace
    {
        #region constructors and destructors
        public Namespace()
        {
        }
        #endregion

        #region public fields
        // used by the tracer
        public static string TraceCategory = typeof (Namespace).Namespace;
        #endregion
    } // class
    #endregion
} // namespace
