/*
 * Workflow side of the queue screen. It repeats IDDAManager's queue calls with the same optional
 * filters and defaults, but every method returns void.
 */
using System;
using System.Collections.Generic;

using PeldeRel.Recognition;

namespace PeldeRel.Pea.Diag.Workflow
{
    public interface IDdaQueueWorkItem
    {
        void SetQueueEntries(string userId = null, RecognitionStatus status = RecognitionStatus.None, RecognitionProgress progress = RecognitionProgress.None, ErrorType errorType = ErrorType.Unknown);
        void ResetStatus(List<Guid> guids);
        void DeleteFromQueue(List<Guid> guids);
        void GetAnalyseResult(Guid guid);
    }
}
