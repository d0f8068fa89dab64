/*
 * Tells whether an exception is one of the types that signal a process-level failure, so a catch
 * block can rethrow these rather than handle them.
 */
using System;
using System.Runtime.InteropServices;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Checks, if the <paramref name="exception"/> is one of the fatal exceptions like OutOfMemoryException, StackOverflowException, AccessViolationException or SEHException
        /// </summary>
        /// <param name="exception">The exceptions, which should be checked</param>
        /// <returns>true, if the exception is a fatal one, otherwise false</returns>
        public static bool IsSystemException(this Exception exception)
        {
            // Type patterns also match subclasses, so exceptions derived from the four listed
            // types count as well; any other exception, and null, returns false.
            switch (exception)
            {
                case OutOfMemoryException _:
                case StackOverflowException _:
                case AccessViolationException _:
                case SEHException _:
                    return true;
            }
            return false;
        }
    }
}
