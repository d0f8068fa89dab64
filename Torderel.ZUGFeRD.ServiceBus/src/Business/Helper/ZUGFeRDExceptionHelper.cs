/*
 * Classifies an exception as a system-level failure when it is an OutOfMemoryException,
 * StackOverflowException, AccessViolationException or SEHException. Null and every other exception
 * give false. It is a single static check with no state.
 */
using System;

// ReSharper disable once CheckNamespace

#pragma warning disable SA1403

namespace Torderel.ZUGFeRD.ServiceBus.Business.Helper
{
    /// <summary>
    /// Class to determine the current exception and return helpful values if needed.
    /// </summary>
    public class ZUGFeRDExceptionHelper
    {
        /// <summary>
        /// Provides the indicator that an exception is a system exception.
        /// </summary>
        /// <remarks>
        /// This is copied from Torderel Dms Exception helper to avoid library dependency.
        /// </remarks>
        /// <param name="exception">The exception to check.</param>
        /// <returns>True if system exception and false if no exception or non-system exception.</returns>
        /// <seealso href="http://msdn.microsoft.com/en-us/library/system.exception.aspx">Exception</seealso>
        public static bool IsSystemException(Exception exception)
        {
            var result = false;

            if (exception != null)
            {
                // The is tests also match any subclass of these four types, so derived exceptions
                // count as system exceptions too.
                if (exception is OutOfMemoryException
                    || exception is StackOverflowException
                    || exception is AccessViolationException
                    || exception is System.Runtime.InteropServices.SEHException)
                {
                    result = true;
                }
            }

            return result;
        }
    }
}
