/*
 * Shared base for the plug-in's recorder op-code classes. It fixes one component for all of them
 * and numbers the modules each subclass uses to build its codes.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.OpCodes
{
    public abstract class PlugInErledigerComponent : DmsApplication
    {
        #region Components & Modules
        protected const Component COMPONENT = Component.PlugInErledigerComponent;

        #region Property: MODULE
        /// <summary>
        /// Each number becomes part of every op code of that module. Renumbering changes the codes
        /// that get recorded.
        /// </summary>
        protected enum Module
        {
            None = 0,
            ValidationStrategy = 1,
            ErledigerDataAccessModule = 2,
            ErledigerManagerModule = 3,
            ErledigerDataProviderModule = 4
        }
        #endregion
        #endregion
    }
}
