/*
 * Business contract for the recognition service, covering trace categories and tracing, the
 * configuration table and its writes, and the queue with reset and delete by Guid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

using PeldeRel.Pea.Diag.Interfaces.BusinessObjects;
using PeldeRel.Recognition;

namespace PeldeRel.Pea.Diag.Business
{
    public interface IDDAManager
    {
        /// <summary>
        /// A wait handle exposed next to DocumentGuid, both settable by callers.
        /// </summary>
        ManualResetEvent DocumentAnalyzed { get; set; }
        Guid DocumentGuid { get; set; }
        List<string> GetCategories();
        void SetTracing(string traceLevel, bool includeCategories, bool isExpertLogActivated);
        DataTable GetConfigDictionary();
        bool SetConfigValue(string key, string value);
        /// <summary>
        /// All four filters are optional; a call without arguments passes null and the three
        /// Unknown values.
        /// </summary>
        List<ExtendedQueueEntry> GetQueueEntries(string userId = null, RecognitionStatus status = RecognitionStatus.None, RecognitionProgress progress = RecognitionProgress.None, ErrorType errorType = ErrorType.Unknown);
        void ResetStatus(List<Guid> guids);
        void DeleteFromQueue(List<Guid> guids);
        AnalyseResult GetAnalyseResult(Guid guid);
        void ReinitializeSmartfix();
        bool IsExpertLogActivated();
    }
}
