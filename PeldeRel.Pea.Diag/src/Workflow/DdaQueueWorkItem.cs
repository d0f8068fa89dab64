/*
 * The queue page of the diagnostics tool: the recognition service's queue entries (filtered by user, status, progress
 * and error) as state QueueEntries, reset and delete of entries (the list is read again afterwards), and the analysis
 * result of one entry as state AnalyseResult.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Pea.Diag.Business;
using PeldeRel.Pea.Diag.Globals;
using PeldeRel.Recognition;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Diag.Workflow
{
    [WorkItem(typeof(IDdaQueueWorkItem))]
    public class DdaQueueWorkItem : DiagWorkItemBase, IDdaQueueWorkItem
    {
        private string userId;
        private RecognitionStatus status;
        private RecognitionProgress progress;
        private ErrorType errorType = ErrorType.Unknown;

        public DdaQueueWorkItem()
            : base(typeof(IDdaQueueWorkItem), SmartPartKeys.DdaQueueView)
        {
        }

        private IDDAManager DdaManager => this.Services.Get<IDDAManager>(true);

        public void SetQueueEntries(string userId = null, RecognitionStatus status = RecognitionStatus.None, RecognitionProgress progress = RecognitionProgress.None, ErrorType errorType = ErrorType.Unknown)
        {
            this.userId = userId;
            this.status = status;
            this.progress = progress;
            this.errorType = errorType;
            this.State[StateKeys.QueueEntries] = this.DdaManager.GetQueueEntries(userId, status, progress, errorType);
        }

        public void ResetStatus(List<Guid> guids)
        {
            this.DdaManager.ResetStatus(guids);
            this.SetQueueEntries(this.userId, this.status, this.progress, this.errorType);
        }

        public void DeleteFromQueue(List<Guid> guids)
        {
            this.DdaManager.DeleteFromQueue(guids);
            this.SetQueueEntries(this.userId, this.status, this.progress, this.errorType);
        }

        public void GetAnalyseResult(Guid guid)
        {
            this.State[StateKeys.AnalyseResult] = this.DdaManager.GetAnalyseResult(guid);
        }
    }
}
