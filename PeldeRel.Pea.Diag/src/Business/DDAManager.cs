/*
 * The diagnostics tool's access to the recognition service ("DDA"): its trace categories and tracing, its
 * configuration table (one row per ConfigDictionaryKey with the value the service holds), its queue (entries with
 * their times formatted for the grid; reset and delete by Guid) and the reload of the Smartfix engine, through the
 * diagnostic service the client helper reaches. An analysis result is read by the data layer's IDdaResultController.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using PeldeRel.Pea.Diag.Data;
using PeldeRel.Pea.Diag.Interfaces.BusinessObjects;
using PeldeRel.Recognition;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Diag.Business
{
    /// <summary>
    /// Each member asks the client helper for the diagnostic service at the moment of the call
    /// instead of keeping one in a field.
    /// </summary>
    [Service(typeof(IDDAManager))]
    public class DDAManager : IDDAManager
    {
        private readonly WorkItem workItem;

        [InjectionConstructor]
        public DDAManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// Created unset; a thread waiting on it blocks until Set is called, and because it is a
        /// manual-reset event it then stays set until Reset is called.
        /// </summary>
        public ManualResetEvent DocumentAnalyzed { get; set; } = new ManualResetEvent(false);

        public Guid DocumentGuid { get; set; }

        /// <summary>
        /// Evaluated on every access, so methods that make several calls copy it into a local
        /// first, as SetTracing and the queue loops do.
        /// </summary>
        private IDiagnosticServices DiagnosticService => this.workItem.Services.Get<IClientHelper>(true).GetDiagnosticService();

        public List<string> GetCategories() => this.DiagnosticService.GetCategories();

        public void SetTracing(string traceLevel, bool includeCategories, bool isExpertLogActivated)
        {
            var service = this.DiagnosticService;
            // int.Parse uses the invariant culture: "3" gives 3, while "" or "three" throws
            // FormatException before anything is sent, leaving tracing and the expert log as they
            // were.
            service.SetTracing(int.Parse(traceLevel, CultureInfo.InvariantCulture), includeCategories);
            // The engine is restarted only when the wanted expert-log state differs from the
            // service's current one, so applying the page with the box unchanged does not restart
            // it.
            if (isExpertLogActivated != service.IsExpertLogActivated())
            {
                // The expert log is switched when the Smartfix engine starts again.
                if (isExpertLogActivated)
                {
                    service.ReinitializeSmartfixWithExpertLogAsync();
                }
                else
                {
                    service.ReinitializeSmartfixAsync();
                }
            }
        }

        public DataTable GetConfigDictionary()
        {
            var table = new DataTable("ConfigDictionary");
            table.Columns.Add("Key", typeof(string));
            table.Columns.Add("Value", typeof(string));
            var service = this.DiagnosticService;
            // Adds one row per ConfigDictionaryKey member, in the order Enum.GetValues returns
            // them (by underlying value), with the member's name as Key and the service's value as
            // Value.
            foreach (ConfigDictionaryKey key in Enum.GetValues(typeof(ConfigDictionaryKey)))
            {
                table.Rows.Add(key.ToString(), service.GetConfigDictionaryValue(key));
            }

            // Marks every row Unchanged, so later grid edits show up as Modified rows and can be
            // told apart from the loaded values.
            table.AcceptChanges();
            return table;
        }

        public bool SetConfigValue(string key, string value)
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that
            // matches no member, so the key must be written exactly as GetConfigDictionary wrote
            // it.
            var configKey = (ConfigDictionaryKey)Enum.Parse(typeof(ConfigDictionaryKey), key);
            // An empty or null value deletes the entry instead of storing an empty string. Either
            // way the result is the service's own success flag.
            return string.IsNullOrEmpty(value)
                ? this.DiagnosticService.DeleteConfigDictionaryEntry(configKey)
                : this.DiagnosticService.SetConfigDictionaryValue(configKey, value);
        }

        public List<ExtendedQueueEntry> GetQueueEntries(string userId = null, RecognitionStatus status = RecognitionStatus.None, RecognitionProgress progress = RecognitionProgress.None, ErrorType errorType = ErrorType.Unknown)
        {
            // A null answer from the service is treated as an empty queue.
            var entries = this.DiagnosticService.GetQueueEntries(userId, status, progress, errorType) ?? new List<QueueEntry>();
            // Both times use the invariant culture and a fixed day.month.year pattern with a
            // 24-hour clock, so the grid shows the same form whatever the user's locale.
            return entries.Select(e => new ExtendedQueueEntry
            {
                Guid = e.Guid,
                UserId = e.UserId,
                Timestamp = e.Timestamp,
                FormattedTimestamp = e.Timestamp.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture),
                LastChange = e.LastChange,
                FormattedLastChange = e.LastChange.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture),
                FailedAttempts = e.FailedAttempts,
                Progress = e.Progress,
                LastExecutedStep = e.LastExecutedStep,
                Status = e.Status,
                ErrorType = e.ErrorType,
                ErrorMessage = e.ErrorMessage,
                Priority = e.Priority,
            }).ToList();
        }

        public void ResetStatus(List<Guid> guids)
        {
            var service = this.DiagnosticService;
            // A null list sends nothing. Each Guid is one service call; an exception from one call
            // stops the Guids after it, while the resets already made stay in effect.
            foreach (var guid in guids ?? new List<Guid>())
            {
                service.ResetRecognitionStatus(guid);
            }
        }

        public void DeleteFromQueue(List<Guid> guids)
        {
            var service = this.DiagnosticService;
            // Same rule as ResetStatus: a null list sends nothing, and a failing Guid stops the
            // ones after it.
            foreach (var guid in guids ?? new List<Guid>())
            {
                service.DeleteFromQueue(guid);
            }
        }

        /// <summary>
        /// Goes to the data layer's result controller, not to the diagnostic service.
        /// </summary>
        public AnalyseResult GetAnalyseResult(Guid guid) => this.workItem.Services.Get<IDdaResultController>(true).GetAnalyseResult(guid);

        /// <summary>
        /// This is the same call SetTracing makes to switch the expert log off.
        /// </summary>
        public void ReinitializeSmartfix() => this.DiagnosticService.ReinitializeSmartfixAsync();

        public bool IsExpertLogActivated() => this.DiagnosticService.IsExpertLogActivated();
    }
}
