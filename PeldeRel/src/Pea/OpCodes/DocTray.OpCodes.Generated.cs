using PeldeRel.OpCodes;

using JetBrains.Annotations;

namespace PeldeRel.Pea.OpCodes
{
    /// <summary>
    /// This is a functional OPCode root. All OPCodes which are using the above combination of DOMAIN and APPLICATION need to derive from this class.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public abstract class PeaComponent : DmsApplication
    {
        /// <summary>
        /// The component.
        /// </summary>
        protected const Component COMPONENT = Component.Pea;

        /// <summary>
        /// This is a module name. Modules help group OPCodes.
        /// </summary>
        protected enum Module
        {
            /// <summary>
            /// Module specific constant for internal use.
            /// </summary>
            None = 0,

            /// <summary>
            /// Part.
            /// </summary>
            PerfAnalyzer = 1,

            /// <summary>
            /// Part.
            /// </summary>
            Workflow = 2,
        }
    }
}
