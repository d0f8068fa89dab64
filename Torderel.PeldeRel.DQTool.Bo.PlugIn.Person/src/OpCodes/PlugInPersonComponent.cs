/*
 * An abstract base shared by the plug-in's trace-code holders, supplying the component constant
 * and the Module enum they select from.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.OpCodes
{
    /// <summary>
    /// Opcode Klasse</summary>
    public abstract class PlugInPersonComponent : DmsApplication
    {
        protected const DmsApplication.Component COMPONENT = Component.DQTool_Bo_PlugIn_Person;
        /// <summary>
        /// Members after ValidationStrategy count on from 1, so PersonSharedLayerAccess is 4.
        /// </summary>
        protected enum Module
        {
            None = 0,
            ValidationStrategy = 1,
            DataBaseAccess,
            PersonIssueManager,
            PersonSharedLayerAccess,
            PersonDataProvider
        }
    }
}
