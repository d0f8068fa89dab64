/*
 * Forms the final layer for the Workflow module, with each static field built once when the type
 * initializes. The numbers 1 to 5 are unique only within this module: PerfAnalyzerModule also uses
 * 1, and the two codes differ only by their module value.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Pea.OpCodes
{
    /// <summary>
    /// Operation-Codes des Workflows
    /// </summary>
    public sealed class WorkflowModule : PeaComponent
    {
        private const Module MODULE = Module.Workflow;

        /// <summary>
        /// Stilles Mapping
        /// </summary>
        public static readonly OPCode SilentMapping = Create(1);

        /// <summary>
        /// Deserialisieren der Analysedaten
        /// </summary>
        public static readonly OPCode DeserializeAnalyserData = Create(2);

        /// <summary>
        /// Deserialisieren der XML-Analysedaten
        /// </summary>
        public static readonly OPCode DeserializeXmlAnalyserData = Create(3);

        /// <summary>
        /// Setzen der Indexdaten
        /// </summary>
        public static readonly OPCode SetIndexData = Create(4);

        /// <summary>
        /// Analyse erfolgreich
        /// </summary>
        public static readonly OPCode AnalysisSuccessful = Create(5);

        /// <summary>
        /// MODULE is a const, so it is already set when the static fields above call Create during
        /// initialization.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            // With no tags argument, every code in this class is created with tags 0.
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }
    }
}
