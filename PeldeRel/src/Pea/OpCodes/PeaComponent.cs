/*
 * Third level of the op-code chain: fixes the component to Pea, whose value is 17, and numbers its
 * modules, with PerfAnalyzer as 1.
 */
using PeldeRel.OpCodes;

namespace PeldeRel.Pea.OpCodes
{
    public abstract class PeaComponent : DmsApplication
    {
        #region Constants

        protected const Component COMPONENT = Component.Pea;

        #endregion Constants

        #region Enums

        protected enum Module
        {
            None = 0,
            PerfAnalyzer = 1,
            Workflow = 2
        }

        #endregion Enums
    }
}
