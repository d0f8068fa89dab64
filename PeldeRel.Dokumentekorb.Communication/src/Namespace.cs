using Torderel.Framework.Diagnostics;

namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business
{
    /// <summary>
    /// Used as the trace category for the DKO Communication Diva Plugin component.
    /// </summary>
    internal static class Namespace
    {
        /// <summary>
        /// The namespace name.
        /// </summary>
        internal static readonly string TraceCategory = typeof(Namespace).Namespace;
    }
}
