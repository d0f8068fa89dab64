/*
 * Declares the component's output for messages and errors. Information takes a message format with
 * embedded arguments, is traced with an INFO tag and is also echoed to a console when one is
 * available. Error takes the exception to record.
 */
using System;
using System.Security.Permissions;
using PeldeRel.OpCodes;

namespace PeldeRel.Pea.MatchingData.Business
{
    public interface IOutputHelper
    {
        /// <summary>
        /// Creates a realtime tracing OPC with the INFO tag.
        /// </summary>
        /// <remarks>
        /// When having a console available, the info message would also be streamed to console output.
        /// </remarks>
        /// <param name="format">The message text format.</param>
        /// <param name="arguments">The arguments embedded in the message text.</param>
        void Information(string format, params object[] arguments);

        /// <summary>
        /// Writes an exception OPC and an error message to the log file or in case of reacting on console input to std out only.
        /// </summary>
        void Error(Exception exception);
    }
}
