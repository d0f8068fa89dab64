/*
 * Middle level of the hierarchy: it fixes the component to Pea and numbers that component's
 * modules.
 */
using PeldeRel.OpCodes;

namespace PeldeRel.Pea.OpCodes
{
    public abstract class PeaComponent : DmsApplication
    {
        protected enum Module
        {
            None = 0,
            PerfAnalyzer = 1,
            Workflow = 2
        }

        protected const DmsApplication.Component COMPONENT = DmsApplication.Component.Pea;
    }
}
