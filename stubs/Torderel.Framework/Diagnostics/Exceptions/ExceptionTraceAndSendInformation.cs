// Stand-in for the vendor framework's Diagnostics.Exceptions: what Tracer.ForceDefaultExceptionTraceAndSend reports.
using System;

namespace Torderel.Framework.Diagnostics.Exceptions
{
    public class ExceptionTraceAndSendInformation
    {
        public Exception Exception { get; set; }
        public TriggerForSendingExceptionInformation Trigger { get; set; }
        public bool IncludeInformationNotToBeSent { get; set; }

        /// <summary>The application the exception is sent for.</summary>
        public string ApplicationName { get; set; }
    }
}
