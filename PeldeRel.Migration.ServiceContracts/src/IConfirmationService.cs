/*
 * WCF contract that saves and reads boolean confirmations by string key, either shared or per
 * user, with keys such as those in ConfirmationKeys.
 */
using System.ServiceModel;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// The Namespace is part of the contract that clients bind to, so it must match on both sides.
    /// </summary>
    [ServiceContract(Namespace = "http://xml.vendor.example/Dms/Migration/ServiceContracts/ConfirmationService/v01")]
    public interface IConfirmationService
    {
        [OperationContract]
        void SaveConfirmation(string key, bool isChecked);

        [OperationContract]
        RemoteExtendedConfirmation GetConfirmation(string key);

        [OperationContract]
        void SaveConfirmationUserSpecific(string key, bool isChecked);

        [OperationContract]
        RemoteExtendedConfirmation GetConfirmationUserSpecific(string key);
    }
}
