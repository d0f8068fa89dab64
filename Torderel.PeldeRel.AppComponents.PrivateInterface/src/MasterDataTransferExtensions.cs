/*
 * Small helpers of the application components' master-data transfer: whether two GUID texts name the same GUID (case
 * and braces aside; two empty texts are equal), whether an exception is one of the DMS's own (as the master-data
 * transfer's exception handler tells), and recording an exception before it is thrown.
 */
using System;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface
{
    public static class MasterDataTransferExtensions
    {
        public static bool GuidEquals(this string guid, string otherGuid)
        {
            if (string.IsNullOrWhiteSpace(guid) || string.IsNullOrWhiteSpace(otherGuid))
            {
                return string.IsNullOrWhiteSpace(guid) && string.IsNullOrWhiteSpace(otherGuid);
            }

            return Guid.TryParse(guid, out var first) && Guid.TryParse(otherGuid, out var second)
                ? first == second
                : string.Equals(guid.Trim(), otherGuid.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsDmsException(this Exception exception) => DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exception);

        public static T TraceException<T>(this T exception) where T : Exception
        {
            DmsRecorder.RecordError(Reasons.Error, MasterDataTransferHelperModule.TraceException, null, exception);
            return exception;
        }
    }
}
