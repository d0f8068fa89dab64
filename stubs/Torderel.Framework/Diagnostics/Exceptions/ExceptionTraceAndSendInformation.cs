// Stand-in for the vendor framework's Diagnostics.Exceptions: what Tracer.ForceDefaultExceptionTraceAndSend reports.
using System;

namespace Torderel.Framework.Diagnostics.Exceptions
{
    public class ExceptionTraceAndSendInformation
    {
        public Exception Exception { get; set; }
        public TriggerForSendingExceptionInformation Trigger { get; set; }
        public bool IncludeInformationNotToBeSent { get; set; }
        public bool AllowGuiOnSendError { get; set; }
        public string ExceptionReportAppendix { get; set; }
        public bool IncludeExpensiveInformation { get; set; }
        public string ApplicationName { get; set; }
    }
}
