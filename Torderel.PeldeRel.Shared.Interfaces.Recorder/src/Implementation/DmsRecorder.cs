/*
 * The DMS recorder: records scopes, information, warnings and errors under an op code and a reason, and hands each
 * to the tracers of the environments switched on in Environment (Dms, the framework tracer, by default; a host adds
 * its own with AddEnvironmentTracer). The op code is the configuration (category) of every line, the reason leads
 * its text; a caller may name the trace category itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.EnvironmentTracing;

namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation
{
    public static class DmsRecorder
    {
        /// <summary>
        /// This lock guards EnvironmentTracers both when a tracer is added and when the active
        /// tracers are read.
        /// </summary>
        private static readonly object Sync = new object();

        /// <summary>
        /// The table starts with only the framework-tracer adapter, keyed by
        /// RecorderEnvironment.Dms.
        /// </summary>
        private static readonly Dictionary<RecorderEnvironment, IEnvironmentTraceAdapter> EnvironmentTracers =
            new Dictionary<RecorderEnvironment, IEnvironmentTraceAdapter> { { RecorderEnvironment.Dms, new DmsTraceAdapter() } };

        /// <summary>Reason of the data-consistency managers' transactions.</summary>
        public static readonly Reasons TA = Reasons.DataAccess;

        /// <summary>Reason of the data-consistency managers' service-call lines.</summary>
        public static readonly Reasons ServiceCall = Reasons.InterfaceCall;

        /// <summary>
        /// ActiveTracers tests this value against each key bit-wise. Setting several environments
        /// in one value therefore switches on all of their tracers at the same time.
        /// </summary>
        public static RecorderEnvironment Environment { get; set; } = RecorderEnvironment.Dms;

        /// <summary>
        /// An entry for the same environment is replaced, not added, so each environment has at
        /// most one tracer.
        /// </summary>
        public static void AddEnvironmentTracer(RecorderEnvironment environment, IEnvironmentTraceAdapter tracer)
        {
            lock (Sync)
            {
                EnvironmentTracers[environment] = tracer;
            }
        }

        /// <summary>
        /// Environment is read once, and a copy of the matching tracers is made under the lock.
        /// Callers then loop over that copy outside the lock, so a tracer added during a write does
        /// not disturb the loop.
        /// </summary>
        internal static IList<IEnvironmentTraceAdapter> ActiveTracers
        {
            get
            {
                lock (Sync)
                {
                    var environment = Environment;
                    return EnvironmentTracers.Where(entry => (environment & entry.Key) != 0).Select(entry => entry.Value).ToList();
                }
            }
        }

        public static IRecorderScope RecordScope(Reasons reason, OPCode opCode, string format = null, params object[] arguments)
        {
            // With a null format the scope text is empty. With no arguments the format is used
            // verbatim.
            return new RecorderScope(reason, Configuration(opCode), Format(format, arguments));
        }

        public static IRecorderScope RecordScope(Reasons reason, OPCode opCode, object m_properties)
        {
            return new RecorderScope(reason, Configuration(opCode), Convert.ToString(m_properties, CultureInfo.InvariantCulture));
        }

        /// <summary>A scope under a trace category, for the object named (callers name it instance, theObject or senderObj).</summary>
        public static IRecorderScope RecordScope(Reasons reason, OPCode opCode, object instance = null, object theObject = null, object senderObj = null, object traceCategory = null)
        {
            // The scope text is the trace category alone. A non-string category makes this cast
            // throw InvalidCastException.
            return RecordScope(reason, opCode, (string)traceCategory, new object[0]);
        }

        /// <summary>A scope with additional information (a trace category) for a sender (as the wizard pages call it).</summary>
        public static IRecorderScope RecordScope(Reasons reason, OPCode opCode, object additionalInfo, object sender)
        {
            return RecordScope(reason, opCode, Convert.ToString(additionalInfo, CultureInfo.InvariantCulture), new object[0]);
        }

        /// <summary>A scope named by the method the expression calls (its arguments are not evaluated).</summary>
        public static IRecorderScope RecordScope(Reasons reason, System.Linq.Expressions.Expression<Action> call, string text = null)
        {
            // Only the called method is read from the expression. For example, () => Foo.Bar(x)
            // gives the name "Foo.Bar", and x is never evaluated.
            var method = (call.Body as System.Linq.Expressions.MethodCallExpression)?.Method;
            var name = method == null ? call.ToString() : method.DeclaringType?.Name + "." + method.Name;
            // No op code is given here, so Configuration(null) files the scope under "Dms".
            return new RecorderScope(reason, Configuration(null), string.IsNullOrEmpty(text) ? name : name + " " + text);
        }

        public static IRecorderScope RecordScope(OPCode opCode)
        {
            return RecordScope(Reasons.Default, opCode);
        }

        public static IRecorderScope RecordScope(OPCode opCode, object recordActivityId)
        {
            // An object argument binds to the m_properties overload, so the id becomes the scope
            // text through Convert.ToString.
            return RecordScope(Reasons.Default, opCode, recordActivityId);
        }

        public static IRecorderScope RecordScope(OPCode opCode, string activityId)
        {
            // A string argument binds to the format overload with no arguments, so the id is used
            // verbatim as the scope text.
            return RecordScope(Reasons.Default, opCode, activityId);
        }

        public static IRecorderScope RecordScope(OPCode opCode, string text, params object[] arguments)
        {
            return RecordScope(Reasons.Default, opCode, text, arguments);
        }

        public static void RecordWarning(string text, string details)
        {
            // With no op code the line goes under "Dms". Details are appended after a space, so
            // ("Saved", "3 rows") yields "Saved 3 rows" after the reason.
            Write(RecordLevel.Warning, Reasons.Warning, null, string.IsNullOrEmpty(details) ? text : text + " " + details, null);
        }

        public static void Record(Reasons reason, OPCode opCode, string text, params object[] arguments)
        {
            Write(RecordLevel.Info, reason, opCode, text, arguments);
        }

        public static void RecordInformation(Reasons reason, OPCode opCode, string text, params object[] arguments)
        {
            // Records at the same Info level as Record; the two overloads differ only in name.
            Write(RecordLevel.Info, reason, opCode, text, arguments);
        }

        public static void RecordDebug(Reasons reason, OPCode opCode, string text, params object[] arguments)
        {
            Write(RecordLevel.Verbose, reason, opCode, text, arguments);
        }

        public static void RecordWarning(Reasons reason, OPCode opCode, string text, params object[] arguments)
        {
            Write(RecordLevel.Warning, reason, opCode, text, arguments);
        }

        public static void RecordError(Reasons reason, OPCode opCode, string text, params object[] arguments)
        {
            Write(RecordLevel.Error, reason, opCode, text, arguments);
        }

        public static void RecordError(Reasons reason, OPCode opCode, string category, string text, params object[] arguments)
        {
            // A non-null category replaces the op code's configuration; a null category falls back
            // to it.
            string line = reason + ": " + Format(text, arguments);
            foreach (var tracer in ActiveTracers)
            {
                tracer.Trace(RecordLevel.Error, category ?? Configuration(opCode), "{0}", line);
            }
        }

        public static void RecordError(Reasons reason, OPCode opCode, string category, Exception exception)
        {
            foreach (var tracer in ActiveTracers)
            {
                tracer.Trace(RecordLevel.Error, category ?? Configuration(opCode), exception);
            }
        }

        public static void RecordError(OPCode opCode, string text, params object[] arguments)
        {
            Write(RecordLevel.Error, Reasons.Error, opCode, text, arguments);
        }

        public static void RecordError(OPCode opCode, Exception exception)
        {
            // The exception is written under the op code's configuration; the tracers receive only
            // the exception itself.
            RecordError(Reasons.Exception, opCode, exception);
        }

        public static void RecordError(OPCode opCode, Exception exception, string text, params object[] arguments)
        {
            // Writes two entries in order: first the formatted text at Error level, then the
            // exception as a separate entry.
            Write(RecordLevel.Error, Reasons.Exception, opCode, text, arguments);
            RecordError(Reasons.Exception, opCode, exception);
        }

        public static void RecordError(Reasons reason, OPCode opCode, Exception exception)
        {
            foreach (var tracer in ActiveTracers)
            {
                tracer.Trace(RecordLevel.Error, Configuration(opCode), exception);
            }
        }

        private static void Write(RecordLevel level, Reasons reason, OPCode opCode, string text, object[] arguments)
        {
            // Each line reads as the reason's text, a colon and the formatted text. It is handed
            // on as a "{0}" argument so its braces are not formatted a second time.
            string line = reason + ": " + Format(text, arguments);
            foreach (var tracer in ActiveTracers)
            {
                tracer.Trace(level, Configuration(opCode), "{0}", line);
            }
        }

        internal static string Configuration(OPCode opCode)
        {
            // Entries recorded without an op code all share the category "Dms".
            return opCode != null ? opCode.ToString() : "Dms";
        }

        internal static string Format(string text, object[] arguments)
        {
            if (text == null)
            {
                return string.Empty;
            }

            if (arguments == null || arguments.Length == 0)
            {
                // Without arguments the text is returned unformatted, so literal braces such as
                // "{id}" survive.
                return text;
            }

            try
            {
                return string.Format(CultureInfo.InvariantCulture, text, arguments);
            }
            catch (FormatException)
            {
                // Text that does not match its arguments falls back to being joined with them. For
                // example, "Count {1}" with the single argument 5 gives "Count {1} 5".
                return text + " " + string.Join(", ", arguments);
            }
        }
    }
}
