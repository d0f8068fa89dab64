/*
 * Builds the tracing codes of the performance analyzer module. Create joins the inherited domain,
 * application and component with this module's number and a code; Interaction is code 1.
 */
using PeldeRel.Pea.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Pea.Diag.Interfaces.OpCodes
{
    public sealed class PerfAnalyzerModule : PeaComponent
    {
        // eindeutig innerhalb der Komponente muessen die Module identifiziert werden
        private const PeaComponent.Module MODULE = PeaComponent.Module.PerfAnalyzer;

        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
        }

        public static readonly OPCode Interaction = Create(1);
    }
}
