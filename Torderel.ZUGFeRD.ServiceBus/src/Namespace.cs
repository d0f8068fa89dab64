/*
 * Holds the trace category name shared inside this plug-in.
 */
namespace Torderel.ZUGFeRD.ServiceBus
{
    /// <summary>
    /// A class which represents a namespace.
    /// </summary>
    /// <remarks>
    /// Used to distinguish inside this plug-in.
    /// </remarks>
    internal sealed class Namespace
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public Namespace()
        {
        }        

        #endregion Ctor

        /// <summary>
        /// Evaluates to "Torderel.ZUGFeRD.ServiceBus", the namespace this class is declared in.
        /// </summary>
        public static string TraceCategory = typeof(Namespace).Namespace;

    }
}
