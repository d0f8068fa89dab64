/*
 * Starts VGS workflows from the document tray and interprets their result codes. Its three
 * services are resolved from the WorkItem on first use and cached in fields. ChangeTaxClient and
 * ChangeTaxClientLater build the same workflow parameters, with a process id chosen from the
 * target client's type, plus per-instance values for the document Guid and the OCR text.
 * ChangeTaxClientLater adds a later-start flag and calls a different service method.
 * CreateNewTaxClient uses a fixed process id and no client. Each start returns the service result
 * as an int, which VgsSuccessfullyCalled and GetResultMessageKey turn into a UI state and a
 * message key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Core;
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.VGS.ClientPlugIn.Interface;
using Torderel.VGS.Core;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.ClientDataCare
{
    /// <summary>
    /// Service to coodrinate starting a vgs workflow_
    /// </summary>
    [Service(typeof(IVgsManager))]
    public sealed class VgsManager : IVgsManager
    {
        /// <summary>
        /// Container that all three services are resolved from.
        /// </summary>
        private readonly WorkItem workItem;
        private IVGSCallingService vgsCallingService;
        private IInstalledEnvironmentManager installedEnvironmentManager;
        private ISddDataAccess sddDataAccess;

        /// <summary>
        /// ObjectBuilder constructor.
        /// </summary>
        /// <param name="workItem">Reference to the WorkItem at which this instance of the VgsManager is anchored.</param>
        [InjectionConstructor]
        public VgsManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// Service to coodrinate starting a vgs workflow
        /// </summary>
        private IVGSCallingService VgsCallingService
        {
            // Resolved on first access only. A null result is not kept, so the next access asks
            // again.
            get { return vgsCallingService ??= workItem.Services.Get<IVGSCallingService>(); }
        }

        /// <summary>
        /// Service to retrieve taxclient information from sdd
        /// </summary>
        private ISddDataAccess SddDataAccess
        {
            // Same lazy resolve-and-cache pattern as VgsCallingService.
            get { return sddDataAccess ??= workItem.Services.Get<ISddDataAccess>(); }
        }

        /// <summary>
        /// Service providing information about the installed environment
        /// </summary>
        private IInstalledEnvironment InstalledEnvironment
        {
            // Only the manager is cached. GetInstalledEnvironment is called again on every access,
            // so each IsVgsInstalled read queries the environment afresh.
            get { return (installedEnvironmentManager ??= workItem.Services.Get<IInstalledEnvironmentManager>()).GetInstalledEnvironment(); }
        }

        #region IVgsManager

        /// <summary>
        /// Indicates if VGS is installed (TORDEREL Arbeitsplatz)
        /// </summary>
        public bool IsVgsInstalled
        {
            get { return InstalledEnvironment.IsVoGSPro; }
        }

        /// <summary>
        /// Starts the vgs workflow for changing the taxclient of a document
        /// </summary>
        /// <param name="mandantGuid">GUID of the client the document should be moved to</param>
        /// <param name="documentGuid">GUID of the document to move</param>
        /// <param name="ocrInfo">optional text to pass to the VGS</param>
        /// <returns></returns>
        public int ChangeTaxClient(Guid mandantGuid, Guid documentGuid, string ocrInfo)
        {
            // GetProcessGuid reads the client from SDD while this initializer runs, so every
            // change call performs that lookup before the workflow service is called.
            var parameters = new Dictionary<VGSParameterKeys, string>
                             {
                                 { VGSParameterKeys.ProzessID, GetProcessGuid(mandantGuid) },
                                 { VGSParameterKeys.MandantGuid, mandantGuid.ToString() },
                                 { VGSParameterKeys.EntsperrPasswort, "<VGS_UNLOCK_PASSWORD>" },
                                 { VGSParameterKeys.ProgrammNr, VgsConstants.DocumentTrayProgrammNumber },
                                 { VGSParameterKeys.SchliesseProgramme, "true" }
                             };
            // The instance values are stored as given. A null ocrInfo goes in as a null value,
            // because Dictionary accepts null values.
            var instanceParameter = new Dictionary<string, string>
                                    {
                                        { VgsConstants.InstanceParameterKeys.DocumentGuid, documentGuid.ToString() },
                                        { VgsConstants.InstanceParameterKeys.OcrInformation, ocrInfo }
                                    };

            // ToDictionary passes fresh copies of both dictionaries. The result is cast to int so
            // callers can pass it to VgsSuccessfullyCalled and GetResultMessageKey.
            return (int)VgsCallingService.CreateAndStartWorkflowInstance(parameters.ToDictionary(kvp => kvp.Key, kvp => kvp.Value), instanceParameter.ToDictionary(kvp => kvp.Key, kvp => kvp.Value));
        }

        /// <summary>
        /// Starts the vgs workload later for changing the taxclient of a document
        /// </summary>
        /// <param name="mandantGuid">GUID of the client the document should be moved to</param>
        /// <param name="documentGuid">GUID of the document to move</param>
        /// <param name="ocrInfo">optional text to pass to the VGS</param>
        /// <returns></returns>
        public int ChangeTaxClientLater(Guid mandantGuid, Guid documentGuid, string ocrInfo)
        {
            // Same as in ChangeTaxClient, except for the added SpaeterStarten entry with the value
            // 1.
            var parameters = new Dictionary<VGSParameterKeys, string>
                             {
                                 { VGSParameterKeys.ProzessID, GetProcessGuid(mandantGuid) },
                                 { VGSParameterKeys.MandantGuid, mandantGuid.ToString() },
                                 { VGSParameterKeys.EntsperrPasswort, "<VGS_UNLOCK_PASSWORD>" },
                                 { VGSParameterKeys.ProgrammNr, VgsConstants.DocumentTrayProgrammNumber },
                                 { VGSParameterKeys.SpaeterStarten, "1" },
                                 { VGSParameterKeys.SchliesseProgramme, "true" }
                             };
            var instanceParameter = new Dictionary<string, string>
                                    {
                                        { VgsConstants.InstanceParameterKeys.DocumentGuid, documentGuid.ToString() },
                                        { VgsConstants.InstanceParameterKeys.OcrInformation, ocrInfo }
                                    };

            // Calls CreateWorkflowInstance instead of CreateAndStartWorkflowInstance. The inputs
            // are otherwise the same as in ChangeTaxClient.
            return (int)VgsCallingService.CreateWorkflowInstance(parameters.ToDictionary(kvp => kvp.Key, kvp => kvp.Value), instanceParameter.ToDictionary(kvp => kvp.Key, kvp => kvp.Value));
        }

        /// <summary>
        /// Starts the vgs workflow for creating a new taxclient inside VGS
        /// </summary>
        /// <returns></returns>
        public int CreateNewTaxClient()
        {
            // The process id equals VgsConstants.ProcessIds.CreateTaxClient. There is no client
            // Guid and there are no instance parameters, because no client exists yet.
            var workflowProperties = new Dictionary<VGSParameterKeys, string>
                                     {
                                         // create TaxClientGuid
                                         { VGSParameterKeys.ProzessID, "899E18B8-9892-493E-A82B-884241A363A3" },
                                         { VGSParameterKeys.EntsperrPasswort, "<VGS_UNLOCK_PASSWORD>" },
                                         { VGSParameterKeys.ProgrammNr, VgsConstants.DocumentTrayProgrammNumber }
                                     };

            // Uses the overload that takes only workflow properties.
            return (int)VgsCallingService.CreateAndStartWorkflowInstance(workflowProperties);
        }

        /// <summary>
        /// Gets the id of the vgs process for changing the taxclient, depending on the type of the taxclient
        /// </summary>
        /// <param name="mandantGuid">the guid of the taxclient</param>
        /// <returns></returns>
        private string GetProcessGuid(Guid mandantGuid)
        {
            // A fresh read happens on every call. The result is not cached.
            ITaxClient taxClient = SddDataAccess.ReadSddTaxClientById(mandantGuid);

            // This id matches VgsConstants.ProcessIds.ChangeTaxClientCompany.
            if (taxClient.Type == ClientType.Organisation)
            {
                // process for organizations (firms)
                return "FA42000C-3628-41CF-A30C-6B927C07792D";
            }

            // This id matches ChangeTaxClientIndividualFirmFreelancer. Any type other than
            // Organisation or Person falls through to ChangeTaxClientNaturalPerson.
            if (taxClient.Type == ClientType.Person)
            {
                // process for people / individual firms / freelancers
                return "921FACB2-2069-4ACC-B86E-ECBCBFD42CFA";
            }

            // process for natural persons
            return "B6D8B423-DE86-4690-A3B6-D5CA82704512";
        }

        /// <summary>
        /// Gets whether DAP has been started
        /// </summary>
        /// <returns></returns>
        public bool DapStarted()
        {
            // True when at least one process on the local machine has the name in
            // VgsConstants.DapProcess, no matter who started it.
            return Process.GetProcessesByName(VgsConstants.DapProcess).Any();
        }

        /// <summary>
        /// Gets whether a the VGS was successfully called
        /// </summary>
        /// <param name="vgsResult">result of the call to the vgs</param>
        /// <returns></returns>
        public VgsStates VgsSuccessfullyCalled(int vgsResult)
        {
            // For example, a Success code yields ShowInformation. Any code not listed, including
            // unknown values, yields NotCalled.
            return vgsResult switch
                   {
                       (int)VGSCallingServiceResults.NoRightsForService => VgsStates.NoPermission,
                       (int)VGSCallingServiceResults.UnlockPasswordDifferent => VgsStates.ShowError,
                       (int)VGSCallingServiceResults.Success => VgsStates.ShowInformation,
                       _ => VgsStates.NotCalled
                   };
        }

        /// <summary>
        /// Gets the message key in due to the current status
        /// </summary>
        /// <param name="vgsResult">result of the call to the vgs</param>
        public string GetResultMessageKey(int vgsResult)
        {
            // The cast accepts any int, so unknown codes reach the default branch.
            var res = (VGSCallingServiceResults)vgsResult;

            switch (res)
            {
                case VGSCallingServiceResults.NoRightsForService:
                    return "DKO10024";

                case VGSCallingServiceResults.UnlockPasswordDifferent:
                    return "DKO10025";

                default:
                    // The default covers Success as well as every unlisted code, so both share
                    // this key.
                    return "DKO10023";
            }
        }

        #endregion
    }
}
