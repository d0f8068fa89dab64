/*
 * Reports whether an exception belongs to a fixed set of four runtime failure types.
 */
using System;

namespace PeldeRel.Pea.Client.Base.InternalInterface.ExceptionHandling
{
    /// <summary>
    /// Helferklasse für ExceptionHandling
    /// </summary>
    public class PeaExceptionHelper
    {
        /// <summary>
        /// Returns false for null and for every other type.
        /// </summary>
        public static bool IsSystemException(Exception exception) 
        {
            bool isSystemException = false;

            if (exception != null)
            {
                // The is checks also match derived types, and InnerException is never examined.
                if (exception is OutOfMemoryException 
                   || exception is StackOverflowException 
                   || exception is AccessViolationException 
                   || exception is System.Runtime.InteropServices.SEHException)
                {
                    isSystemException = true;
                }
            }

            return isSystemException;
        }
    }
}
