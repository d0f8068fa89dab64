/*
 * The multi-index dialog service behind TorriRio.CMask.ShowMultiIndexMaskEx: shows the multi-index dialog for the
 * request (its archive, index mask and documents) in a multi-index dialog work item of its own, modal, and answers
 * whether index values were written (the user started the run and it ended); the work item ends with the dialog.
 * LastIndexedValues are the values the last run wrote.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.Microparts
{
    using System.Collections.Generic;
    using Torderel.Framework.PresentationModel;
    using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.MultiIndexDialog;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    [DmsService(typeof(IDmsMultiIndexDialogService))]
    public sealed class DmsMultiIndexDialogService : IDmsMultiIndexDialogService
    {
        public IReadOnlyCollection<MultiIndexValueField> LastIndexedValues { get; private set; }

        public bool ShowMultiIndexMask(MultiIndexRequestData requestData)
        {
            using (DmsRecorder.RecordScope(Reasons.MethodCall, MultiIndexDialogModule.ServiceShowMultiIndexMask, TraceCategory.Microparts, this))
            {
                var workItem = new UIWorkItem().WorkItems.AddNew<DmsMultiIndexDialogWorkItem>();
                try
                {
                    workItem.ShowMultiIndexDialog(requestData, true);
                    LastIndexedValues = workItem.IndexedValues;
                    return workItem.IndexedValues != null && workItem.IndexedValues.Count > 0;
                }
                finally
                {
                    workItem.Terminate();
                }
            }
        }
    }
}
