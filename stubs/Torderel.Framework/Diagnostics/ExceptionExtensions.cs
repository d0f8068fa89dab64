// Stand-in for the vendor framework's exception helpers (IsSystemException / IsCatchingAllowed).
namespace Torderel.Framework.Diagnostics
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    public static class ExceptionExtensions
    {
        /// <summary>True for the exceptions a program must not swallow: out of memory, stack overflow, thread abort,
        /// access violation and other corrupted-state exceptions.</summary>
        public static bool IsSystemException(this Exception exception)
        {
            return exception is OutOfMemoryException
                || exception is StackOverflowException
                || exception is ThreadAbortException
                || exception is AccessViolationException
                || exception is SEHException
                || exception is InvalidProgramException;
        }

        public static bool IsCatchingAllowed(this Exception exception) => exception != null && !exception.IsSystemException();
    }
}
