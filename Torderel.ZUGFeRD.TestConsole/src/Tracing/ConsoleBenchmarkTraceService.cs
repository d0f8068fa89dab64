/*
 * Writes each timing of the test console as "<milliseconds> ms : <text>" to the console: PrepareTrace starts a clock
 * under a new ticket, DoTrace stops it and writes the line.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;

namespace Torderel.ZUGFeRD.TestConsole.Tracing
{
    /// <summary>
    /// Times pieces of work for the console by keeping a running Stopwatch under each Guid ticket
    /// until DoTrace removes it. A ticket reports at most once, so an unknown or already reported
    /// ticket returns false and writes nothing. Named global traces map a name to such a ticket,
    /// and TraceScope reports when it is disposed.
    /// </summary>
    public class ConsoleBenchmarkTraceService : IBenchmarkTraceService
    {
        private readonly ConcurrentDictionary<Guid, Stopwatch> clocks = new ConcurrentDictionary<Guid, Stopwatch>();
        /// <summary>
        /// Preparing the same name twice overwrites its ticket, so the earlier clock stays in
        /// clocks and is never reported.
        /// </summary>
        private readonly ConcurrentDictionary<string, Guid> globalTickets = new ConcurrentDictionary<string, Guid>();

        public Guid PrepareTrace()
        {
            var ticket = Guid.NewGuid();
            clocks[ticket] = Stopwatch.StartNew();
            return ticket;
        }

        public bool DoTrace(Guid ticket, string format, params object[] arguments)
        {
            if (!clocks.TryRemove(ticket, out var clock))
            {
                return false;
            }
            clock.Stop();
            // Without arguments the format is written as it is, so braces in plain text cannot
            // make string.Format throw.
            var text = arguments == null || arguments.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, arguments);
            // The time is right-aligned in ten characters with one decimal, e.g. 12.34 ms prints
            // as "      12.3 ms : text".
            Console.WriteLine("{0,10:0.0} ms : {1}", clock.Elapsed.TotalMilliseconds, text);
            return true;
        }

        public void PrepareGlobalTrace(string friendlyName)
        {
            globalTickets[friendlyName] = PrepareTrace();
        }

        public bool DoGlobalTrace(string friendlyName, string format, params object[] arguments)
        {
            // If the name is missing, the && stops here and returns false before DoTrace is
            // reached.
            return globalTickets.TryRemove(friendlyName, out var ticket) && DoTrace(ticket, format, arguments);
        }

        public IDisposable TraceScope(string format, params object[] arguments)
        {
            return new Scope(this, PrepareTrace(), format, arguments);
        }

        public string GetSnapShot()
        {
            var process = Process.GetCurrentProcess();
            // Integer division truncates, e.g. 1,536,500 bytes shows as 1500 KB.
            return string.Format(CultureInfo.InvariantCulture, "Working set: {0} KB, threads: {1}", process.WorkingSet64 / 1024, process.Threads.Count);
        }

        private sealed class Scope : IDisposable
        {
            private readonly ConsoleBenchmarkTraceService owner;
            private readonly Guid ticket;
            private readonly string format;
            private readonly object[] arguments;

            public Scope(ConsoleBenchmarkTraceService owner, Guid ticket, string format, object[] arguments)
            {
                this.owner = owner;
                this.ticket = ticket;
                this.format = format;
                this.arguments = arguments;
            }

            public void Dispose()
            {
                // A second Dispose finds the ticket already removed, so nothing more is written.
                owner.DoTrace(ticket, format, arguments);
            }
        }
    }
}
