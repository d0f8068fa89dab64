// Stand-in for the framework's exception helpers: exceptions that leave the process in an unknown state are not caught.
using System;
using System.Threading;

namespace Torderel.Framework.Diagnostics
{
    public static class ExceptionExtensions
    {
        public static bool IsCatchingAllowed(this Exception exception)
        {
            return !(exception is OutOfMemoryException || exception is StackOverflowException
                     || exception is ThreadAbortException || exception is AccessViolationException);
        }
    }
}
