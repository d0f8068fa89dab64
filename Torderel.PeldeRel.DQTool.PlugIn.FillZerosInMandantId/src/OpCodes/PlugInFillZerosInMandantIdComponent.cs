/*
 * Base of the plug-in's op-code classes: the DQ tool component and the plug-in's modules.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.DQTool.PlugIn.FillZerosInMandantId.OpCodes
{
    public abstract class PlugInFillZerosInMandantIdComponent : DmsApplication
    {
        protected const Component COMPONENT = Component.DQTool;

        protected enum Module
        {
            None,
            EntryPoint,
            DataAccess,
            IssueHandler
        }
    }
}
