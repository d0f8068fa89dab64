/*
 * Gives the wrappers one status check: CheckStat reports a non-OK status passed by the caller, else
 * a non-OK status from the subclass's GetStat, recorded with the method name in a
 * dispatched trace scope and thrown.
 */
using TorderelGdPicture;
using System;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.IConverterService;

namespace Torderel.DocumentViewer.ConverterService.ApiWrapper
{
    public abstract class GdPictureWrapperBase
    {
        /// <summary>
        /// Calls that return no status rely on the OK default, so only GetStat is consulted; a
        /// failure passed by the caller is thrown before GetStat is consulted.
        /// </summary>
        protected void CheckStat(string methodName, GdPictureStatus status = GdPictureStatus.OK)
        {
            if (status != GdPictureStatus.OK)
            {
                ThrowConvertingException(status, methodName);
            }

            var stat = GetStat();
            if (stat != GdPictureStatus.OK)
            {
                ThrowConvertingException(stat, methodName);
            }
        }

        private static void ThrowConvertingException(GdPictureStatus status, string methodName)
        {
            using (var traceScope = new DispatchedTraceScope(OpCodes.GdPictureWrapperBaseModule.ThrowConvertingException, $"status: {status} " + $"methodName: {methodName} ", Array.Empty<int>()))
            {
                traceScope.TraceInfo($"Execution of GdPicture method {methodName} was not successfull. Statuscode: {status}");
            }

            throw new ConvertingException($"Execution of GdPicture method {methodName} was not successfull. Statuscode: {status}");
        }

        protected abstract GdPictureStatus GetStat();

        /// <summary>
        /// only used for logging in case of error/exception
        /// </summary>
        internal string Filename { get; set; }
    }
}
