/*
 * The document tray's exception rules: which exceptions a handler must let pass (out of memory, stack overflow, thread
 * abort, access violations and other corrupted-state exceptions), and whether an exception or one it wraps is of a
 * given type. Written from its callers in 013 and 047.
 */
namespace PeldeRel.Dokumentekorb.Public
{
    using System;
    using Torderel.Framework.Diagnostics;

    public static class DocTrayExceptionHelper
    {
        public static bool IsSystemException(Exception exception) => exception != null && exception.IsSystemException();

        /// <summary>True where the exception or one of its inner exceptions is a T.</summary>
        public static bool IsOfType<T>(Exception exception)
            where T : Exception
        {
            for (var current = exception; current != null; current = current.InnerException)
            {
                if (current is T)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
