/*
 * Base class for every module class of this plug-in; it fixes the component and lists the modules
 * whose operation codes they create.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.OpCodes
{
    /// <summary>
    /// This Component contains sub-components for the DeletedMandantData plugin
    /// </summary>
    public abstract class PluginDeletedMandantComponent : DmsApplication
    {
        /// <summary>
        /// The DeletedMandantData Component
        /// </summary>
        new protected const Component COMPONENT = DmsApplication.Component.DeletedMandantData;

        /// <summary>
        /// Modules providing traces for the sub-components of the Component
        /// </summary>
        protected enum Module
        {
            /// <summary>
            /// None keeps 0 free, and the other members take the values 1 to 5 in declaration
            /// order. Each module class casts its member to int, so reordering or inserting members
            /// changes the codes produced.
            /// </summary>
            None = 0,

            ValidationStrategy,

            DeletedMandantCleanser,

            DeletedMandantDataProvider,

            DeletedMandantManager,

            DeletedMandantDataBaseAccess,
        }
    }
}
