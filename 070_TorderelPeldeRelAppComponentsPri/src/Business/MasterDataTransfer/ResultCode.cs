/*
 * Outcome of a master-data transfer step (TransferResult.ResultCode). Ok and Succeeded are the same success, SUCCESS
 * and CANCELED the older spellings; Warning still lets the transfer go on, Error and Canceled stop it.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public enum ResultCode
    {
        Ok = 0,
        Succeeded = Ok,
        SUCCESS = Ok,
        Warning = 1,
        Error = 2,
        Canceled = 3,
        CANCELED = Canceled
    }
}
