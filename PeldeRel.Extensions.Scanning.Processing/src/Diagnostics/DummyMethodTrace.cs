/*
 * Stands in for a method trace when no tracer wrapper is installed. It records a return value and
 * a flag saying one was set, and forgets both on Dispose. Tracer.TraceMethod returns it, so code
 * holding an IMethodTrace can always set a return value and dispose of it.
 */
using System;
namespace PeldeRel.Extensions.Scanning.Processing.Diagnostics
{
    internal class DummyMethodTrace : IMethodTrace
    {
        private object returnValue;

        private bool methodTraceDisposed;

        /// <summary>
        /// Gets or sets a value indicating whether this instance has return value.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance has return value; otherwise, <c>false</c>.
        /// </value>
        public bool HasReturnValue { get; set; }

        /// <summary>
        /// Gets or sets the return value.
        /// </summary>
        /// <value>
        /// The return value.
        /// </value>
        public object ReturnValue
        {
            get
            {
                return this.returnValue;
            }
            set
            {
                // Any assignment, null included, marks the trace as having a return value.
                this.returnValue = value;
                this.HasReturnValue = true;
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="DummyMethodTrace"/> is reclaimed by garbage collection.
        /// </summary>
        ~DummyMethodTrace()
        {
            // From the finalizer, disposing is false, so nothing is reset.
            this.Dispose(false);
        }

        /// <summary>
        /// Dispose the specified disposing.
        /// </summary>
        /// <param name="disposing">the disposing.</param>
        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls harmless: only the first call clears the value
            // and HasReturnValue.
            if (disposing && !this.methodTraceDisposed)
            {
                this.returnValue = null;
                this.HasReturnValue = false;

                this.methodTraceDisposed = true;
            }
        }
    }
}
