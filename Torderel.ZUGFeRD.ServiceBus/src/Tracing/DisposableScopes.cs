/*
 * Provides two IDisposable types for using blocks. EmptyScope does nothing when disposed.
 * BenchmarkScope keeps a tracer, a ticket, a format and arguments, and passes them to DoTrace when
 * the block ends.
 */
using System;

namespace Torderel.ZUGFeRD.ServiceBus.Tracing
{
    /// <summary>
    /// DisposableScopes.cs implements some ready to use tracing methods
    /// available through a "using" scope on code.
    /// Can be used to trace total runtime of something.
    /// </summary>
    internal class EmptyScope : IDisposable
    {
        public void Dispose()
        { }
    }

    internal class BenchmarkScope : IDisposable
    {
        #region Properties

        public IBenchmarkTraceService Tracer { get; set; }

        public Guid Ticket { get; set; }

        public string Format { get; set; }

        public object[] Arguments { get; set; }

        #endregion

        #region constructor

        public BenchmarkScope(IBenchmarkTraceService tracer, Guid ticket, string format, params object[] arguments)
        {
            this.Tracer = tracer;
            this.Ticket = ticket;
            this.Format = format;
            this.Arguments = arguments;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Makes repeated Dispose calls emit the trace only once.
        /// </summary>
        bool disposed = false;

        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;
                this.Tracer.DoTrace(this.Ticket, Format, Arguments);
            }
        }

        #endregion
    }
}
