/*
 * Base class for the op-code holder classes, giving them the plug-in's component constant and the
 * module enum.
 */
#nullable enable

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes
{
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

    public abstract class PlugInARPComponent : DmsApplication
    {
        protected const Component COMPONENT = Component.PlugIn_ARP;

        /// <summary>
        /// Values count up from None as 0, and Create casts them to int, so inserting or reordering
        /// entries changes the codes that are emitted.
        /// </summary>
        protected enum Module
        {
            None,
            ValidationStrategy,
            ARPDataAccess,
            ARPPrinciples,
            ARPSharedLayerAccess,
            ARPAutomaticCleanUp,
            ARPDataProvider,
            ARPPropesedDataProvider
        }
    }
}
