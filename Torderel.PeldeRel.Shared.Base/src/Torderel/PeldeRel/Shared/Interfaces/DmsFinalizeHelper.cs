/*
 * Releases memory held by finalizable objects and shuts the host application down, with each step
 * traced inside its own recorder scope. The two methods share no state and can be called in either
 * order. The garbage collection swallows every error, while the shutdown lets system exceptions
 * escape.
 */
using System;
using Torderel.PeldeRel.Shared.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.Shared.Interfaces
{

  #region class DmsFinalizeHelper

  [DmsService(typeof(IDmsFinalizeHelper))]
  public sealed class DmsFinalizeHelper: IDmsFinalizeHelper
  {
    #region Public methods

    #region Garbage Collection

    /// <summary>
    /// Triggers GC-collection TWICE for cleaning up COM-components ...
    /// </summary>
    /// <remarks>
    /// Collect(bool) &amp; WaitForPendingFinalizers appears NOT working!
    /// (DocumentService/AccessService on 06.05.2004)
    /// </remarks>
    public void TriggerGarbageCollection()
    {
      using ( IRecorderScope traceScope = DmsRecorder.RecordScope(Reasons.StartUp, OpCodes.NetServicesCollectionModule.TriggerGarbageCollection))
      {
        try
        {

          // A collection only queues unreachable objects that have finalizers. Waiting lets those
          // finalizers run, and whatever they release can only be reclaimed by the second collect
          // below, which is why the pair is repeated.
          GC.Collect();
          GC.WaitForPendingFinalizers();
          traceScope.RecordInformation("first collect done!");

          GC.Collect();
          GC.WaitForPendingFinalizers();
          traceScope.RecordInformation("second collect done!");

        }
        catch ( Exception exception )
        {

          // Every failure, whatever its type, is recorded and swallowed, so callers never see an
          // exception from this method.
          DmsRecorder.RecordError(OpCodes.NetServicesCollectionModule.TriggerGarbageCollection, exception);
          // ignore [on purpose!]: just shutting down ...
        }
      }
    }

    #endregion

    #region DFL-shutdown

    public void ShutdownApplication()
    {
      using ( IRecorderScope traceScope = DmsRecorder.RecordScope( Reasons.StartUp, OpCodes.NetServicesCollectionModule.ShutdownApplication))
      {
        try
        {
          IApplicationManager applicationManager = DmsServiceProvider.GetService<IApplicationManager>();

          // If no application manager is registered, there is nothing to terminate; this is
          // traced, not treated as an error.
          if (applicationManager != null)
          {
            applicationManager.Terminate();
            traceScope.RecordInformation("DFL-app terminated!");
          }
          else
          {
            traceScope.RecordInformation("NO app-manager");
          }
        }
        catch ( Exception exception )
        {
          // Exceptions that DmsExceptionHelper classifies as system exceptions are rethrown with
          // their stack intact; all others are recorded and swallowed.
          if (DmsExceptionHelper.IsSystemException(exception) == true)
          {
            throw;
          }
          DmsRecorder.RecordError(OpCodes.NetServicesCollectionModule.ShutdownApplication, exception);
        }
      }
    }


    #endregion

    #endregion Public methods

  }


  #endregion class DmsFinalizeHelper

}
