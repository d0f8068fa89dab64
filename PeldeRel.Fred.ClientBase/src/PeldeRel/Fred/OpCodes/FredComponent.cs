/*
 * Third level of the op-code chain: fixes the component to Fred, whose value is 18, and numbers its
 * modules.
 */
using PeldeRel.OpCodes;

namespace PeldeRel.Fred.OpCodes
{
    public abstract class FredComponent : DmsApplication
    {
        protected const Component COMPONENT = Component.Fred;

        protected enum Module
        {
            None = 0,
            PerfAnalyzer = 1,
            Business = 2
        }
    }
}
