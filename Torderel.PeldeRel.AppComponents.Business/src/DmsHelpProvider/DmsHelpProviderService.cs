/*
 * Opens help for a context key. It looks up IHelpManager in the work item's services, asks it for
 * a help link and passes that link to its help provider, timing the construction and each call
 * with the recorder.
 */
using Torderel.PeldeRel.AppComponents.Business.Microparts;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel.Help;

namespace Torderel.PeldeRel.AppComponents.Business.DmsHelpProvider
{
    [Service(typeof(IDmsHelpProviderService))]
    public class DmsHelpProviderService : DmsBaseMicropartService, IDmsHelpProviderService
    {
        public DmsHelpProviderService()
        {
            // The empty using block exists only to record a timing scope for construction.
            using (DmsRecorder.RecordScope(Reasons.Timing, DmsHelpProviderServiceModule.ConstructorCall, "DmsHelpProviderService"))
            {

            }
        }

        public bool ShowHelpInformation(DmsApplicationHelp application,  string context)
        {
            using (DmsRecorder.RecordScope(Reasons.Timing, DmsHelpProviderServiceModule.ShowHelp, string.Format("{0} -> {1}", application, context)))
            {
                var helpManager = WorkItem.Services.Get<IHelpManager>();
                var helpLink = helpManager?.GetHelpLink(context);
                // Returns false without error when no help manager is registered or it has no link
                // for context; otherwise returns what ExecuteHelpLink reports. The application
                // argument appears only in the recorded scope text.
                return helpLink != null && helpManager.HelpProvider.ExecuteHelpLink(new HelpObjectInfo(WorkItem), helpLink);
            }
        }

    }
}
