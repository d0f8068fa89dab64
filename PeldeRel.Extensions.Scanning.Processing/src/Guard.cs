/*
 * Checks arguments: ArgumentNotNull throws ArgumentNullException carrying the given parameter name
 * when the argument is null, and otherwise returns silently.
 */
using System;
namespace PeldeRel.Extensions.Scanning.Processing
{
    /// <summary>
    /// A guard class.
    /// </summary>
    public static class Guard
    {
        /// <summary>
        /// Argument the not null.
        /// </summary>
        /// <param name="argument">the argument.</param>
        /// <param name="name">the argument name</param>
        /// <exception cref="System.ArgumentNullException">Thrown when one or more required  arguments are null.</exception>
        public static void ArgumentNotNull(object argument, string name)
        {
            // Only null is rejected. An empty string or a default value passes, and the name is
            // used only as the exception's parameter name.
            if (argument == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
