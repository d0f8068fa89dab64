/*
 * Tells apart the exceptions the DMS code must never swallow (system exceptions: out of memory, stack overflow,
 * thread abort, access violation, invalid program, SEH), whether an exception or one it wraps is of a given type, and
 * an exception as the DMS data-access error it may be.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static class DmsExceptionHelper
    {
        public static bool IsSystemException(this Exception exception)
        {
            return exception is OutOfMemoryException
                || exception is StackOverflowException
                || exception is ThreadAbortException
                || exception is AccessViolationException
                || exception is InvalidProgramException
                || exception is SEHException;
        }

        public static bool IsOfType<TException>(this Exception exception)
            where TException : Exception
        {
            for (var current = exception; current != null; current = current.InnerException)
            {
                if (current is TException)
                {
                    return true;
                }
            }

            return false;
        }

        public static DmsDataAccessException AsDmsException(this Exception exception)
        {
            return exception as DmsDataAccessException;
        }
    }
}
