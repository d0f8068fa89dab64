/*
 * Gives COM clients one call that, through the IDmsFinalizeHelper service, first triggers garbage
 * collection and then shuts the application down, inside a recorder scope.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using System.Runtime.InteropServices;

namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
    [ComVisible(true)]
    [Guid("1B23ABD1-082C-4AD1-9F6F-4B447F8E37EC")]
    [ProgId("Torderel.PeldeRel.DmsFinalizeHelper")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ComDmsFinalizeHelper : IComDmsFinalizeHelper
    {
        public void TriggerGarbageCollection()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.LegacyCommunication, OpCodes.LegacyInfrastructureModule.TriggerGarbageCollection);
            // The service is looked up on every call and exceptions are not caught, so they reach
            // the COM caller.
            var service = DmsServiceProvider.GetService<IDmsFinalizeHelper>();
            if (service == null)
            {
                return;
            }
            service.TriggerGarbageCollection();
            service.ShutdownApplication();
        }
    }
}
