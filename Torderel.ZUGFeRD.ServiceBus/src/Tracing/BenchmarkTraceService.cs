/*
 * Measures how long operations take and writes each duration as an Information line to the
 * Benchmark trace category, optionally followed by a module listing in the ModuleBenchmark
 * category. A caller gets a Guid ticket from PrepareTrace, which stores a TraceValues start
 * record, and later passes it to DoTrace, which removes the record, stops it and writes the line.
 * PrepareGlobalTrace and DoGlobalTrace do the same, keyed by a name the caller chooses. The three
 * concurrent dictionaries are the shared state, and whether anything is recorded is fixed once, in
 * the constructor.
 */
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Threading;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace Torderel.ZUGFeRD.ServiceBus.Tracing
{
    /// <summary>
    /// Implementation of the benchmark logging service.
    /// </summary>
    [Service(typeof(IBenchmarkTraceService))]
    public class BenchmarkTraceService : IBenchmarkTraceService
    {
        /// <summary>
        /// Parameter for public loggin categories
        /// </summary>
        public const string Benchmark = "Torderel.ZUGFeRD.ServiceBus.Benchmark";

        /// <summary>
        /// Parameter for public loggin categories
        /// </summary>
        public const string ModuleBenchmark = "Torderel.ZUGFeRD.ServiceBus.Benchmark.Modules";

        /// <summary>
        /// The fields are the TraceValues text, the indent as spaces and the formatted message, so
        /// an indent of 2 gives "values :   message".
        /// </summary>
        private const string TraceLineFormat = "{0} : {1}{2}";
        /// <summary>
        /// The same line with the module link Guid appended in brackets; it matches the header of
        /// the module line written under ModuleBenchmark.
        /// </summary>
        private const string TraceLineFormatWithModuleLink = "{0} : {1}{2} - [{3}]";
        private const string ModuleTraceLineFormat = "[{0}]\r\n{1}";
        /// <summary>
        /// Used only by GetSnapShot.
        /// </summary>
        private const string SnapShotLineFormat = "Environment:\r\n\r\n{0}\r\n\r\n\r\nModules:\r\n{1}";

        #region Dependencies

        /// <summary>
        /// Gets or sets the service dependency for the plugin manager.
        /// </summary>
        [ServiceDependency]
        public IPlugInManager PlugInManager { get; set; }

        /// <summary>
        /// Gets or sets the service dependency for the configuration manager.
        /// </summary>
        [ServiceDependency]
        public IConfigurationManager ConfigurationManager { get; set; }

        #endregion Dependencies        

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the BenchmarkTraceService.
        /// </summary>
        public BenchmarkTraceService()
        {
            lock (syncObject)
            {
                // Tracing stays off unless the trace manager is enabled, its level is Verbose or
                // Information, and the Benchmark category exists; module tracing also needs the
                // ModuleBenchmark category. These flags are set nowhere else, so a later change in
                // trace settings only affects a new instance.
                if (Tracer.TraceManager.TracingEnabled)
                {
                    tracingEnabled = 
                        (Tracer.TraceManager.TraceLevel == Level.Verbose || 
                        Tracer.TraceManager.TraceLevel == Level.Information) && 
                        Tracer.TraceManager.TryGetTraceCategory(Benchmark, out _);
                    if (tracingEnabled)
                    {
                        moduleTracingEnabled = 
                            Tracer.TraceManager.TryGetTraceCategory(ModuleBenchmark, out _);
                    }
                }

                startValues = new ConcurrentDictionary<Guid, TraceValues>();
                threadIndentStore = new ConcurrentDictionary<int, int>();
                friendlyTicketStore = new ConcurrentDictionary<string, Guid>();
            }
        }                

        #endregion Ctor

        #region IBenchmarkTraceService

        /// <summary>
        /// Creates a start value for global tracing.
        /// </summary>
        /// <param name="friendlyName">A name instead of the traceid.</param>
        public void PrepareGlobalTrace(string friendlyName)
        {
            // With tracing off nothing is stored, and a later DoGlobalTrace for the name returns
            // true at its own early check.
            if (!tracingEnabled)
            {
                return;
            }

            // Passing false leaves the per-thread indent unchanged, and the finishing call also
            // passes false, so global traces never shift the nesting of ticket traces.
            var ticket = PrepareTraceWorker(false);
            if (ticket != Guid.Empty)
            {
                // A repeated name replaces the earlier ticket here, and the earlier start record
                // stays in startValues.
                friendlyTicketStore[friendlyName] = ticket;
            }
        }                

        /// <summary>
        /// Writes a formatted trace using a friendlyname.
        /// </summary>
        /// <param name="friendlyName">A name instead of the traceid.</param>
        /// <param name="format">The format for the trace lines.</param>
        /// <param name="arguments">The format arguments for the trace lines.</param>
        /// <returns>False if no trace was prepared for the name.</returns>
        public bool DoGlobalTrace(string friendlyName, string format, params object[] arguments)
        {
            // Returns true when tracing is off; false is left for an enabled service that has no
            // prepared trace under the name.
            if (!tracingEnabled)
            {
                return true;
            }

            // TryRemove makes each name good for one trace: a second call for the same name
            // without a new PrepareGlobalTrace returns false.
            if (friendlyTicketStore.TryRemove(friendlyName, out var ticket))
            {
                var traceLine = new StringBuilder();
                // The caller's format is inserted as an argument, so its placeholders survive; for
                // example, "Import {0}" becomes "---- Import {0} -----------------------", which
                // DoTraceWorker then fills from arguments.
                traceLine.AppendFormat("---- {0} -----------------------", format);

                return DoTraceWorker(ticket, false, traceLine.ToString(), arguments);
            }

            return false;
        }

        /// <summary>
        /// Writes a formatted trace using a traceticket.
        /// </summary>
        /// <param name="ticket">A ticket that identify a subtrace.</param>
        /// <param name="format">The format for the trace lines.</param>
        /// <param name="arguments">The format arguments for the trace lines.</param>
        public bool DoTrace(Guid ticket, string format, params object[] arguments)
        {
            // As in DoGlobalTrace, this returns true when tracing is off, so the Guid.Empty
            // tickets a disabled PrepareTrace hands out never reach the lookup.
            if (!tracingEnabled)
            {
                return true;
            }

            return DoTraceWorker(ticket, true, format, arguments);
        }

        /// <summary>
        /// Creates a start value for tracing.
        /// </summary>
        /// <returns>The trace ticket.</returns>
        public Guid PrepareTrace()
        {
            if (!tracingEnabled)
            {
                return Guid.Empty;
            }

            // Passing true raises this thread's indent, and the matching DoTrace lowers it again.
            return PrepareTraceWorker(true);
        }

        /// <summary>
        /// Reates a disposable empty scope when tracing is not wanted, or a bencharktrace scope when tracing is wanted,
        /// if a using block for a benchmark and a statement is is inside, it makes logging the benchmark of the statement 
        /// as simple as writing it
        /// <example>
        /// using(benchmarktracescope) { execute statement }
        /// <execution results in a formatted benchmark log line/>
        /// </example>
        /// </summary>
        /// <param name="format">The format for the trace lines.</param>
        /// <param name="arguments">The format arguments for the trace lines.</param>
        /// <returns>BencharkTrace scope.</returns>
        public IDisposable TraceScope(string format, params object[] arguments)
        {
            if (!tracingEnabled)
            {
                return new EmptyScope();
            }

            // The scope gets this service and a ticket from PrepareTrace, which has already raised
            // the thread indent.
            return new BenchmarkScope(this, PrepareTrace(), format, arguments);
        }

        /// <summary>
        /// Returns a snapshot of the complete bvSystem, being plugins and parameters
        /// </summary>
        /// <returns>string containing the snapshot.</returns>
        public string GetSnapShot()
        {
            // Runs whether or not tracing is enabled, and passes true as the first TraceValues
            // argument where PrepareTraceWorker passes moduleTracingEnabled.
            var traceValues = new TraceValues(true, PlugInManager, ConfigurationManager);
            var builder = new StringBuilder();
            builder.AppendFormat(
                SnapShotLineFormat,
                traceValues.ValuesToSnapShotString(),
                traceValues.ModulesToString(false));
            return builder.ToString();
        }

        #endregion IBenchmarkTraceService

        #region Private Methods

        /// <summary>
        /// Returns false only when the ticket has no start record, because it was never prepared or
        /// was already used; a formatting or writing error still returns true.
        /// </summary>
        private bool DoTraceWorker(Guid ticket, bool mentionIndents, string format, params object[] arguments)
        {
            if (startValues.TryRemove(ticket, out var value))
            {
                value.Stop();
                // The indent after lowering is used. For example, with one trace nested in another
                // on the same thread, preparing raises the indent 0→1→2; the inner DoTrace lowers
                // 2→1 and gets one space, and the outer lowers 1→0 and gets none.
                var indent = mentionIndents ? DecreaseThreadIndent() : 0;
                try
                {
                    var traceLine = new StringBuilder();
                    // The caller's format is applied first, so a bad format or a wrong argument
                    // count throws into the catch below before anything is written.
                    traceLine.AppendFormat(format, arguments);

                    var builder = new StringBuilder();
                    var moduleLink = Guid.Empty;
                    if (moduleTracingEnabled)
                    {
                        // A fresh Guid for each trace links this benchmark line to the module
                        // listing written right after it.
                        moduleLink = Guid.NewGuid();
                        builder.AppendFormat(
                            TraceLineFormatWithModuleLink,
                            value.ValuesToString(),
                            new string(' ', indent),
                            traceLine,
                            moduleLink);
                    }
                    else
                    {
                        builder.AppendFormat(TraceLineFormat, value.ValuesToString(), new string(' ', indent), traceLine);
                    }

                    Tracer.Information(Benchmark, builder.ToString());
                    if (moduleTracingEnabled)
                    {
                        var moduleBuilder = new StringBuilder();
                        moduleBuilder.AppendFormat(ModuleTraceLineFormat, moduleLink, value.ModulesToString(true));
                        Tracer.Information(ModuleBenchmark, moduleBuilder.ToString());
                    }
                }
                catch
                {
                    // Logs the unfilled format in place of the line; the ticket is already removed
                    // and the indent already lowered, so the nesting stays consistent.
                    var traceLine = new StringBuilder();
                    traceLine.AppendFormat("Error while creating logline with format '{0}' and its arguments, check call!", format);
                    Tracer.Information(Benchmark, traceLine.ToString());
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Every call stores its record under a new, non-empty Guid, so no existing entry is
        /// overwritten.
        /// </summary>
        private Guid PrepareTraceWorker(bool mentionIndents)
        {
            var traceId = Guid.NewGuid();
            startValues[traceId] = new TraceValues(moduleTracingEnabled, PlugInManager, ConfigurationManager);
            if (mentionIndents)
            {
                IncreaseThreadIndent();
            }

            return traceId;
        }

        private void IncreaseThreadIndent()
        {
            var currentThreadId = Thread.CurrentThread.ManagedThreadId;
            var indent = 0;
            // When the thread has no entry, TryRemove fails and leaves indent at 0, so the first
            // trace on a thread gets level 1.
            threadIndentStore.TryRemove(currentThreadId, out indent);
            indent = indent >= 0 ? indent + 1 : 0;
            // The entry is keyed by the calling thread's managed id, so only this thread reads or
            // writes it between the remove and the add.
            threadIndentStore.TryAdd(currentThreadId, indent);
        }

        private int DecreaseThreadIndent()
        {
            var currentThreadId = Thread.CurrentThread.ManagedThreadId;
            var indent = 0;
            threadIndentStore.TryRemove(currentThreadId, out indent);
            // Stops at 0, so finishing a ticket on a thread that never prepared one stores and
            // returns 0.
            indent = indent > 0 ? indent - 1 : 0;
            threadIndentStore.TryAdd(currentThreadId, indent);
            return indent;
        }        

        #endregion Private Methods

        #region Private fields

        // tracing variables
        private bool tracingEnabled;
        /// <summary>
        /// Checked only after tracingEnabled is set, and stays false whenever tracingEnabled is
        /// false.
        /// </summary>
        private bool moduleTracingEnabled;
        /// <summary>
        /// Start records by ticket; an entry lives from PrepareTraceWorker until DoTraceWorker
        /// removes it.
        /// </summary>
        private ConcurrentDictionary<Guid, TraceValues> startValues;
        /// <summary>
        /// Current nesting depth for each managed thread id.
        /// </summary>
        private ConcurrentDictionary<int, int> threadIndentStore;
        /// <summary>
        /// Pending global tickets by friendly name; DoGlobalTrace removes them.
        /// </summary>
        private ConcurrentDictionary<string, Guid> friendlyTicketStore;

        /// <summary>
        /// Set by its field initializer before the constructor body runs, so the lock in the
        /// constructor always has an object.
        /// </summary>
        private object syncObject = new object();
        #endregion Private fields
    }
}
