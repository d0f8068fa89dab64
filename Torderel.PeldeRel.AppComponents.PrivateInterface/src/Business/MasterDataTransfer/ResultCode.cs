/*
 * Outcome of a master-data transfer step (TransferResult.ResultCode). Ok, Succeeded, Success and Successful are the same
 * success, WarningOccured and PartialError (some items failed) the same warning, NotSuccessful the same error, Cancel
 * the same cancel; SUCCESS and CANCELED the older spellings; Warning still lets the transfer go on, Error and Canceled stop it.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public enum ResultCode
    {
        None = -1,
        Ok = 0,
        Succeeded = Ok,
        SUCCESS = Ok,
        Successful = Ok,
        Success = Ok,
        Warning = 1,
        WarningOccured = Warning,
        PartialError = Warning,
        PartialSuccess = Warning,
        Error = 2,
        NotSuccessful = Error,
        Canceled = 3,
        CANCELED = Canceled,
        Cancel = Canceled,
        SystemError = 4
    }
}
