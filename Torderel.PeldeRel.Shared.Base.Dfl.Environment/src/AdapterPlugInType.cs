/*
 * Registers a DflEnvironmentTracer with DmsRecorder when the plug-in connects, so recorder output
 * for the DmsDfl environment reaches the framework tracer; disconnecting only drops the cached
 * adapter.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.EnvironmentTracing;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.PlugInModel;
using System;
using System.Threading;

namespace Torderel.PeldeRel.Shared.Base.Dfl.Environment.Adapter
{
    public sealed class AdapterPlugInType : IPlugIn
    {
        private IEnvironmentTraceAdapter _dflTraceAdapter;

        public void Connect()
        {
            try
            {
                InitializeDmsRecorder();
            }
            catch (Exception e)
            {
                // Failures are recorded and then swallowed unless IsSystemException flags them, so
                // Connect normally does not fail the host.
                DmsRecorder.RecordError(OpCodes.InfrastructureModule.DflEnvironmentAdapterConnect, e);

                if (DmsExceptionHelper.IsSystemException(e))
                {
                    throw;
                }
            }
        }

        public void Disconnect()
        {
            _dflTraceAdapter = null;
        }

        private IEnvironmentTraceAdapter DflTraceAdapter
        {
            get
            {
                // Created on first use; after Disconnect nulls the field, the next access builds a
                // fresh tracer.
                return LazyInitializer.EnsureInitialized(
                    ref _dflTraceAdapter, () => new DflEnvironmentTracer());
            }
        }
        private void InitializeDmsRecorder()
        {
            // Sets the DmsDfl flag without clearing other environments already enabled.
            DmsRecorder.Environment |= RecorderEnvironment.DmsDfl;
            DmsRecorder.AddEnvironmentTracer(RecorderEnvironment.DmsDfl, DflTraceAdapter);
        }
    }
}
