/*
 * Wraps a TraceScope so that code running in the background can record errors, text and return
 * values and then have the scope ended through a dispatcher. Dispose posts Done and Dispose at
 * Loaded priority to the calling thread's existing dispatcher, or runs them at once if the thread
 * has none. When posted, the scope
 * closes only when that thread processes its dispatcher queue. Done is skipped when the scope is
 * in an error state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Threading;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.Contracts.RealTimeTracing
{
    /// <summary>
    /// wraps a trace scope for background threads.
    /// Why is it necessary?
    /// Background threads don't get arround the real time tracer application with its <c>yield return</c>.
    /// So we asynchronously defer the completion of the <see cref="TraceScope"/> with a dispatcher when disposing.
    /// </summary>
    public class DispatchedTraceScope : IDisposable
    {
        /// <summary>
        /// Owned by this wrapper and disposed only inside the queued action, never directly in
        /// Dispose.
        /// </summary>
        private TraceScope traceScope;

        /// <summary>
        /// The suppressed rule would look for the field being disposed in Dispose itself, but here
        /// the disposal happens in the queued dispatcher action.
        /// </summary>
        [SuppressMessage("Usage", "CA2213:Disposable fields should be disposed. Dispose called asynchronously in the Dispatcher.", Justification = "")]
        public DispatchedTraceScope( OPCode opCode, string traceText = "", params int[] values )
        {
            traceScope = new TraceScope( opCode, traceText, values );
        }

        /// <summary>
        /// Traces an exception.
        /// </summary>
        /// <param name="e">The exception.</param>
        // ReSharper disable CodeAnnotationAnalyzer
        public Exception TraceError(Exception e)
        {
            return traceScope.Error(e);
        }

        /// <summary>
        /// Traces an info
        /// </summary>
        /// <param name="logMessage">The log message.</param>
        public void TraceInfo(string logMessage)
        {
            traceScope.SetText(logMessage);
        }

        /// <summary>
        /// Returns a value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <typeparam name="T">Type of value.</typeparam>
        /// <returns>The value.</returns>
        public T ReturnValue<T>( T value )
        {
            // Boxed to object so that null can be swapped for an empty string when tracing; the
            // caller still gets the original value back, null included.
            object cValue = value;
            if (cValue == null)
            {
                cValue = string.Empty;
            }

            // Traces the value's ToString text, e.g. 42 → "42", and passes the value through so
            // the call can wrap a return expression.
            traceScope.ExtraTrace( cValue.ToString() );
            return value;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose( bool disposing )
        {
            // A second Dispose does nothing, so the completion is queued at most once.
            if (isDisposed)
            {
                return;
            }

            // Only the explicit Dispose path queues the completion; the finalizer path passes
            // false and only marks the instance disposed, so an undisposed wrapper never ends its
            // scope.
            if (disposing)
            {
                // BeginInvoke returns at once. Loaded priority ranks below Render, DataBind and
                // Normal, so work already queued at those levels runs first. The lambda holds this
                // instance and its scope until it runs.
                Dispatcher dispatcher = Dispatcher.FromThread( Thread.CurrentThread );
                Action complete = new Action( () =>
                    {
                        // After TraceError puts the scope in an error state, it is only disposed
                        // and not marked done.
                        if (!traceScope.State.IsError)
                        {
                            traceScope.Done();
                        }

                        traceScope.Dispose();
                    } );
                if (dispatcher != null)
                {
                    dispatcher.BeginInvoke( DispatcherPriority.Loaded, complete );
                }
                else
                {
                    complete();
                }
            }

            isDisposed = true;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // ReSharper restore CodeAnnotationAnalyzer
            Dispose( true );
            // The completion is already queued, so the finalizer is no longer needed.
            GC.SuppressFinalize( this );
        }

        private bool isDisposed;
        [SuppressMessage("Design", "CA1063:Implement IDisposable Correctly", Justification = "Disposing cannot be done in a destructor.")]
        ~DispatchedTraceScope()
        {
            // Passes false, so the finalizer never touches the dispatcher.
            Dispose( false );
        }
    }
}
