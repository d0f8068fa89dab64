using System;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Provides access to vgs interface.
    /// </summary>
    public interface IVgsManager
    {
        /// <summary>
        /// Value indicate whether the VGS is operation and installed or not is operation.
        /// </summary>
        bool IsVgsInstalled { get; }
        /// <summary>
        /// Calls VGS to modify the datasets for a document, i.e. the destination directory.
        /// </summary>
        /// <param name="mandantGuid">The destination directory to be set</param>
        /// <param name="documentGuid">The document for which to set the directory</param>
        /// <param name="ocrInfo">Some XML-Data for OCR-Processing for the new created document. Can be empty</param>
        /// <returns>Returns the result of the VGS operation. 0 = success. negative values = errors, positive value = VGS-warnings</returns>
        int ChangeTaxClient(Guid mandantGuid, Guid documentGuid, string ocrInfo);
        
        /// <summary>
        /// Calls VGS to modify the datasets for a document, i.e. the destination directory LATER. After shutdown of application the documents are moved to new client by OCR-Supervisor.
        /// </summary>
        /// <param name="mandantGuid">The destination directory to be set</param>
        /// <param name="documentGuid">The document for which to set the directory</param>
        /// <param name="ocrInfo">Some XML-Data for OCR-Processing for the new document. Can be empty</param>
        /// <returns>Returns the result of the VGS operation. 0 = success. negative values = errors, positive value = VGS-warnings</returns>
        int ChangeTaxClientLater(Guid mandantGuid, Guid documentGuid, string ocrInfo);
        /// <summary>
        /// Calls VGS to create a new mandant.
        /// </summary>
        /// <returns>Returns the result of the VGS operation. 0 = success. negative values = errors, positive value = VGS-warnings</returns>
        int CreateNewTaxClient();

        /// <summary>
        /// PEA id DAP-Server started.
        /// </summary>
        bool DapStarted();

        /// <summary>
        /// checks the return value of VGS api
        /// </summary>
        /// <param name="vgsResult">VGS api return value</param>
        /// <returns>result of check</returns>
        VgsStates VgsSuccessfullyCalled(int vgsResult);
        
        /// <summary>
        /// gets the resultcode for the framework message catalog
        /// </summary>
        /// <param name="vgsResult">VGS api return value</param>
        /// <returns>resultcode</returns>
        string GetResultMessageKey(int vgsResult);
    }

    /// <summary>
    /// Result values of VGS
    /// </summary>
    public enum VgsStates : int
    {
        ///<summary>
        ///No VGS-call
        ///</summary>
        NotCalled = 0,
        ///<summary>
        ///Error, VGS could not create new client. Probably, the user did not enough rigth for VGS-communication.
        ///</summary>
        NotCreated = 1,
        ///<summary>
        ///Success.
        ///</summary>
        Created = 2,
        ///<summary>
        ///The tax client already exists.
        ///</summary>
        AlreadyExists = 3,
        ///<summary>
        /// No DAP running.
        /// </summary>
        DapNotStarted = 4,
        Called = 5,
        CalledImmediatelly = 6,
        Failed = 7,
        NoPermission = 8,
        ShowError = 9,
        ShowInformation = 10
    }
}
