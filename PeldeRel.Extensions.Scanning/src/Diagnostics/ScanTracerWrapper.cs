/*
 * Bridges the tracing interface of the scan processing module to the host framework's Tracer.
 * ScanTracerWrapper converts each processing Level to a framework Level through one static map and
 * forwards the call unchanged otherwise. Method traces come back wrapped in ScanMethodTrace, so
 * the processing side can dispose them through its own IMethodTrace interface. A wrapper can be
 * installed process-wide as the processing Tracer's external wrapper, or handed to a processor's
 * EnableTracing as Scanning does. The wrapper holds no instance state, so one instance can serve
 * any number of callers.
 */
namespace PeldeRel.Extensions.Scanning.Diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using PeldeRel.Extensions.Scanning.Processing.Diagnostics;
    using Torderel.Framework.Diagnostics;

    /// <summary>
    /// Local implementation of <see cref="PeldeRel.Extensions.Scanning.Processing.Diagnostics.IMethodTrace"/>.
    /// </summary>
    /// <remarks>
    /// This class simply wraps up instants of <see cref="Torderel.Framework.Diagnostics.IMethodTrace"/>
    /// in a new <see cref="PeldeRel.Extensions.Scanning.Processing.Diagnostics.IMethodTrace"/> implementation.
    /// <para />
    /// It is instantiated through the <see cref="CreateMethodTrace"/> method.
    /// </remarks>
    internal class ScanMethodTrace : PeldeRel.Extensions.Scanning.Processing.Diagnostics.IMethodTrace
    {
        /// <summary>
        /// The framework trace being wrapped; it is set to null once disposed, so it is released at
        /// most once.
        /// </summary>
        private Torderel.Framework.Diagnostics.IMethodTrace internalMethodTrace;
        /// <summary>
        /// Set by the first explicit Dispose; later calls then do nothing.
        /// </summary>
        private bool methodTraceDisposed = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanMethodTrace"/> class with the given
        /// trace method instance.
        /// </summary>
        /// <param name="methodTrace">Instance of an internal SBRICE trace method trace.</param>
        private ScanMethodTrace(
            Torderel.Framework.Diagnostics.IMethodTrace methodTrace)
        {
            this.internalMethodTrace = methodTrace; ;
        }

        /// <summary>
        /// Factory method to create local instances of this trace method with arbitrary internal
        /// trace calls.
        /// </summary>
        /// <param name="methodTrace">Instance of an internal SBRICE trace method trace.</param>
        /// <returns>Instance of a new created or null if the internal trace does not support tracing.</returns>
        internal static PeldeRel.Extensions.Scanning.Processing.Diagnostics.IMethodTrace CreateMethodTrace(Torderel.Framework.Diagnostics.IMethodTrace methodTrace)
        {
            // A null framework trace gives a null result instead of a wrapper around null; a using
            // statement accepts a null resource, so callers need no check.
            if (methodTrace != null)
            {
                return new ScanMethodTrace(methodTrace);
            }

            return null;
        }

        /// <summary>
        /// Gets or sets the value indicating whether a return value is present.
        /// </summary>
        public bool HasReturnValue
        {
            get
            {
                // Valid only before Dispose: afterwards the field is null, and reading or writing
                // these properties throws NullReferenceException.
                return this.internalMethodTrace.HasReturnValue;
            }

            set
            {
                // Setting HasReturnValue together with ReturnValue before disposing lets the
                // framework trace report the return value when the method exit is written.
                this.internalMethodTrace.HasReturnValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the return value of the method for logging purposes.
        /// </summary>
        public object ReturnValue
        {
            get
            {
                return this.internalMethodTrace.ReturnValue;
            }

            set
            {
                // The value is stored on the framework trace itself, so it is lost if set after
                // Dispose.
                this.internalMethodTrace.ReturnValue = value;
            }
        }

        /// <summary>
        /// Disposes the method tracing object for the current method and traces the method exit.
        /// </summary>
        public void Dispose()
        {
            // Releases the wrapped framework trace through the private overload, with true so that
            // it is actually disposed.
            this.Dispose(true);

            // we don't need the finalize method anymore because we already free the resources
            GC.SuppressFinalize(this);
        }

        #region private

        /// <summary>
        /// Finalizes an instance of the <see cref="ScanMethodTrace"/> class.
        /// </summary>
        ~ScanMethodTrace()
        {
            // Passes false, which releases nothing: the wrapped trace is disposed only on an
            // explicit Dispose call, never from the finalizer.
            this.Dispose(false);
        }

        /// <summary>
        /// Dispose sub objects.
        /// </summary>
        /// <param name="disposing">Flag specifying is called from dispose or finalize.</param>
        private void Dispose(bool disposing)
        {
            // The methodTraceDisposed check makes a second Dispose a no-op.
            if (disposing && !this.methodTraceDisposed)
            {
                if (this.internalMethodTrace != null)
                {
                    // Disposing the framework trace ends the traced method; clearing the field
                    // afterwards keeps a repeated call from reaching it again.
                    this.internalMethodTrace.Dispose();
                    this.internalMethodTrace = null;
                }

                this.methodTraceDisposed = true;
            }
        }

        #endregion
    }

    /// <summary>
    /// Specific scanning module tracer wrapper to our central Tracer class.
    /// </summary>
    public class ScanTracerWrapper : PeldeRel.Extensions.Scanning.Processing.Diagnostics.ITracerWrapper
    {
        #region Private Static Members

        /// <summary>
        /// Dictionary mapping processing diagnostic levels to framework diagnostic levels.
        /// </summary>
        private readonly static Dictionary<Processing.Diagnostics.Level, Torderel.Framework.Diagnostics.Level> DmsDiagnosticLevel2DflMap = new Dictionary<Processing.Diagnostics.Level, Torderel.Framework.Diagnostics.Level>()
        {
            { Processing.Diagnostics.Level.None, Torderel.Framework.Diagnostics.Level.None },
            { Processing.Diagnostics.Level.Error, Torderel.Framework.Diagnostics.Level.Error },
            { Processing.Diagnostics.Level.Warning, Torderel.Framework.Diagnostics.Level.Warning },
            { Processing.Diagnostics.Level.Verbose, Torderel.Framework.Diagnostics.Level.Verbose },
            { Processing.Diagnostics.Level.Info, Torderel.Framework.Diagnostics.Level.Info },
            { Processing.Diagnostics.Level.Debug, Torderel.Framework.Diagnostics.Level.Debug }
        };

        #endregion

        #region Public Static Methods

        ////Additional methods for initialization in case there is another way other than registring this module and specifying the tracer wrapper
        ////(i.e. for applications that do not use SBRICE)

        /// <summary>
        /// Initializes the processing tracing module.
        /// Called once at application startup and only if there is DMS support.
        /// </summary>
        public static void InitializeDmsTracer()
        {
            // Installs a wrapper only when none is set, so repeated calls keep the first wrapper
            // and never replace one installed elsewhere.
            if (PeldeRel.Extensions.Scanning.Processing.Diagnostics.Tracer.ExternalTracerWrapper == null)
            {
                PeldeRel.Extensions.Scanning.Processing.Diagnostics.Tracer.ExternalTracerWrapper = new ScanTracerWrapper();
            }
        }

        #endregion

        #region Converter Methods

        ///<summary>
        /// Returns the DFL diagnostics level for the given DMS level.
        /// </summary>
        /// <param name="dmsLevel">Diagnostics level as supported by DMS.</param>
        /// <returns>Diagnostics level as supported by SBRICE.</returns>
        public static Torderel.Framework.Diagnostics.Level GetDflDiagnosticLevel(PeldeRel.Extensions.Scanning.Processing.Diagnostics.Level dmsLevel)
        {
            Torderel.Framework.Diagnostics.Level dflLevel;
            // A level missing from the map, such as a combination of flags, falls back to Warning.
            // For example, Debug maps to Debug, while an unmapped value becomes Warning and is
            // then traced or filtered as a warning.
            if (!DmsDiagnosticLevel2DflMap.TryGetValue(dmsLevel, out dflLevel))
            {
                dflLevel = Torderel.Framework.Diagnostics.Level.Warning;
            }

            return dflLevel;
        }

        /// <summary>
        /// Returns the DMS diagnostics level for the given DFL level.
        /// </summary>
        /// <param name="dflLevel">Diagnostics level as supported by SBRICE.</param>
        /// <returns>Diagnostics level as supported by DMS.</returns>
        public static Processing.Diagnostics.Level GetDmsDiagnosticLevel(Torderel.Framework.Diagnostics.Level dflLevel)
        {
            // Reverse lookup by value over the same map; the mapped values are distinct, so at
            // most one entry matches. An unmapped framework level yields a default KeyValuePair,
            // whose Key is the default value of the processing Level enum.
            return DmsDiagnosticLevel2DflMap.FirstOrDefault(levelEntry => levelEntry.Value == dflLevel).Key;
        }

        #endregion

        #region Public Methods

        ////methods needed to fulfill the requirements of public sealed class Tracer

        /// <summary>
        /// Overwritten method determining whether tracing is enabled or not on the DMS side.
        /// </summary>
        /// <returns>True if tracing is enabled, False otherwise.</returns>
        public bool IsTracingEnabled()
        {
            // Delegates unchanged, so the global framework setting alone decides.
            return Torderel.Framework.Diagnostics.Tracer.IsTracingEnabled();
        }

        /// <summary>
        /// Determines whether a message will be traced for the given level.
        /// </summary>
        /// <param name="level">Flags of diagnostics message importance to be checked for tracing.</param>
        /// <returns>True if a message with the given level will be traced, false otherwise.</returns>
        public bool ShouldTrace(Processing.Diagnostics.Level level)
        {
            // The level is converted first, so an unmapped processing level is checked as Warning.
            return Torderel.Framework.Diagnostics.Tracer.ShouldTrace(GetDflDiagnosticLevel(level));
        }

        /// <summary>
        /// Determines whether a message will be traced for the given level.
        /// </summary>
        /// <param name="level">Flags of diagnostics message importance to be checked for tracing.</param>
        /// <param name="traceCategory">Category to check ability to trace for.</param>
        /// <returns>True if the message should be traced.</returns>
        public bool ShouldTrace(PeldeRel.Extensions.Scanning.Processing.Diagnostics.Level level, string traceCategory)
        {
            // Uses the same conversion but asks the framework about the given category, which lets
            // a caller such as CreateScanProcessing gate output per category.
            return Torderel.Framework.Diagnostics.Tracer.ShouldTrace(GetDflDiagnosticLevel(level), traceCategory);
        }

        /// <summary>
        /// Outputs a trace message reporting the entry or exit into or of a method.
        /// </summary>
        /// <param name="level">Importance level of message to be outputted.</param>
        /// <param name="traceCategory">Category of message to be outputted.</param>
        /// <param name="instance">Object instance of method in which tracing is performed.</param>
        /// <param name="parameters">Method parameters that can be included or not in the trace to display additional execution information.</param>
        /// <returns>IMethodTrace to support method tracing</returns>
        public PeldeRel.Extensions.Scanning.Processing.Diagnostics.IMethodTrace TraceMethod(PeldeRel.Extensions.Scanning.Processing.Diagnostics.Level level, string traceCategory, object instance, params object[] parameters)
        {
            // The framework trace is wrapped so that the caller can dispose it through the
            // processing interface; when the framework returns null, the result is null too.
            return ScanMethodTrace.CreateMethodTrace(Torderel.Framework.Diagnostics.Tracer.TraceMethod(GetDflDiagnosticLevel(level), traceCategory, instance, parameters));
        }

        /// <summary>
        /// Outputs a diagnostics message with the given level and category on the DMS side.
        /// </summary>
        /// <param name="level">Importance level of message to be outputted.</param>
        /// <param name="traceCategory">Category of message to be outputted.</param>
        /// <param name="message">Message to be output.</param>
        public void Write(PeldeRel.Extensions.Scanning.Processing.Diagnostics.Level level, string traceCategory, object message)
        {
            // Each Write overload converts the level and passes all other arguments unchanged to
            // the matching framework overload.
            Torderel.Framework.Diagnostics.Tracer.Write(GetDflDiagnosticLevel(level), traceCategory, message);
        }

        /// <summary>
        /// Outputs a diagnostics message with the given level, category and format to be applied on the DMS side.
        /// </summary>
        /// <param name="level">Importance level of message to be outputted.</param>
        /// <param name="traceCategory">Category of message to be outputted.</param>
        /// <param name="format">Format for message to be output.</param>
        /// <param name="arguments">Additional arguments to the message or objects to generate the message from.</param>
        public void Write(PeldeRel.Extensions.Scanning.Processing.Diagnostics.Level level, string traceCategory, string format, params object[] arguments)
        {
            // Formatting is left to the framework Write, so format and arguments are passed as
            // given.
            Torderel.Framework.Diagnostics.Tracer.Write(GetDflDiagnosticLevel(level), traceCategory, format, arguments);
        }

        /// <summary>
        /// Outputs a diagnostics exception associated with the given level and category on the DMS side.
        /// </summary>
        /// <param name="level">Importance level of message to be outputted.</param>
        /// <param name="traceCategory">Category of message to be outputted.</param>
        /// <param name="exception">Exception to be output and logged.</param>
        public void Write(PeldeRel.Extensions.Scanning.Processing.Diagnostics.Level level, string traceCategory, Exception exception)
        {
            // The exception is passed as Exception, so the framework's exception overload is
            // chosen rather than the object-message one.
            Torderel.Framework.Diagnostics.Tracer.Write(GetDflDiagnosticLevel(level), traceCategory, exception);
        }

        /// <summary>
        /// Outputs a diagnostics exception and message associated with the given level and category on the DMS side.
        /// </summary>
        /// <param name="level">Importance level of message to be outputted.</param>
        /// <param name="traceCategory">Category of message to be outputted.</param>
        /// <param name="exception">Exception to be output and logged.</param>
        /// <param name="additionalMessage">Additional message to be output and logged.</param>
        public void Write(PeldeRel.Extensions.Scanning.Processing.Diagnostics.Level level, string traceCategory, Exception exception, object additionalMessage)
        {
            // The additional message travels with the exception in a single framework call, so
            // both end up in one trace entry.
            Torderel.Framework.Diagnostics.Tracer.Write(GetDflDiagnosticLevel(level), traceCategory, exception, additionalMessage);
        }

        /// <summary>
        /// Outputs a diagnostics exception and message (in message template) associated with the given level and category on the DMS side.
        /// </summary>
        /// <param name="level">Importance level of message to be outputted.</param>
        /// <param name="traceCategory">Category of message to be outputted.</param>
        /// <param name="exception">Exception to be output and logged.</param>
        /// <param name="format">Format for message to be output.</param>
        /// <param name="arguments">Additional arguments to the message or objects to generate the message from.</param>
        public void Write(PeldeRel.Extensions.Scanning.Processing.Diagnostics.Level level, string traceCategory, Exception exception, string format, params object[] arguments)
        {
            // Combines the exception with a format and its arguments; the framework formats the
            // message, and the level is converted as in every other overload.
            Torderel.Framework.Diagnostics.Tracer.Write(GetDflDiagnosticLevel(level), traceCategory, exception, format, arguments);
        }

        #endregion
    }
}
