/*
 * Forms the third layer: it fixes the component to Pea and declares the modules whose numbers
 * PerfAnalyzerModule and WorkflowModule use.
 */
using PeldeRel.OpCodes;

namespace PeldeRel.Pea.OpCodes
{
    /// <summary>
    /// Komponente PEA der Operation-Codes
    /// </summary>
    public abstract class PeaComponent : DmsApplication
    {
        /// <summary>
        /// Komponente
        /// </summary>
        protected const Component COMPONENT = Component.Pea;

        /// <summary>
        /// Module der Komponente
        /// </summary>
        protected enum Module
        {
            None = 0,
            PerfAnalyzer = 1,
            Workflow = 2
        }
    }
}
