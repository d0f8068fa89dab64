namespace PeldeRel.Pea.MatchingData.Business
{
    /// <summary>
    /// class that contains <see cref="TraceCategory"/>
    /// </summary>
    internal sealed class Namespace
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Namespace"/> class.
        /// </summary>
        public Namespace()
        {
        }

        /// <summary>
        /// Gets the category of the namespace
        /// </summary>
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
