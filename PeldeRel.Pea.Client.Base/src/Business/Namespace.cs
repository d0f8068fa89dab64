using System;

namespace PeldeRel.Pea.Client.Base.Business
{
    /// <summary>
    /// This namespace is the Pea Client Namespace it contains the context to further logging.
    /// </summary>
    internal sealed class Namespace
    {
        /// <summary>Namespace String for trace categories.</summary>
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
