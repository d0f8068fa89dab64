/*
 * Copies case files and their file references from the lawyer data provider into DMS persistence,
 * choosing the source set from the filter options. ExecuteMasterDataTransfer runs either the
 * single-file path or TransferMultipleCaseFile, which runs the all or changed reader, then the
 * active reader, then a GUID list, merging each TransferResult and stopping early when work may
 * not continue. Package readers feed TransferCaseFiles, which transfers referenced clients and
 * orders first, resolves each file through a shared cache, and saves files singly or as XML
 * batches. Results go to the protocol, and the sync date and completion properties record
 * successful runs.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    // The Service attribute names ICaseFileMasterDataTransferManager as the contract under which
    // this class is offered. Only ExecuteMasterDataTransfer sits in that interface region, but
    // CaseFileListToXml is public as well.
    [Service(typeof(ICaseFileMasterDataTransferManager))]
    #region CaseFileMasterDataTransferManager Class
    public sealed class CaseFileMasterDataTransferManager : ICaseFileMasterDataTransferManager
    {
        #region Fields
        /// <summary>
        /// Work item whose service collection supplies every lazily resolved service below. It is
        /// set once, in the constructor.
        /// </summary>
        readonly WorkItem _workItem;
        IResourceDataManager _resourceDataManager;
        IConfigurationService _configurationService;
        ILawyerDataProvider _lawyerDataProvider;
        ICaseFilePersistenceService _caseFilePersistenceService;
        ICaseFileReferencePersistenceService _caseFileReferencePersistenceService;
        IClientPersistenceService _clientPersistenceService;
        IOrderPersistenceService _orderPersistenceService;
        IPropertyPersistenceService _propertyPersistenceService;
        ISysTorderelPersistenceService _sysTorderelPersistenceService;
        IProtocolMasterDataTransferManager _protocolMasterDataTransferManager;
        IMasterDataTransferCacheManager _masterDataTransferCacheManager;
        /// <summary>
        /// Default client and order used when a case file has no resolvable client or order.
        /// AdvocateDefaultClient and AdvocateDefaultOrder load them on first use, and they are kept
        /// for the life of the instance.
        /// </summary>
        IClient _advocateDefaultClient;
        IOrder _advocateDefaultOrder;
        /// <summary>
        /// Null means not loaded yet. GetFormatTypeResponsibleEmployeeOrPartner fills it once from
        /// the configuration service and reuses the value for every later clerk lookup.
        /// </summary>
        FormatTypeResponsibleEmployeeOrPartner? _formatTypeResponsibleEmployeeOrPartner;
        #endregion

        #region CaseFileReferenceEqualityComparer Property
        /// <summary>
        /// SaveCaseFileReferenceToDms uses this comparer to decide whether a stored file reference
        /// differs from the incoming one. It is created on first access and then reused.
        /// </summary>
        private CaseFileReferenceEqualityComparer _caseFileReferenceEqualityComparer;
        private CaseFileReferenceEqualityComparer CaseFileReferenceEqualityComparer
        {
            get
            {
                return _caseFileReferenceEqualityComparer ?? (_caseFileReferenceEqualityComparer = new CaseFileReferenceEqualityComparer());
            }
        }
        #endregion

        #region CaseFileEqualityComparer Property

        /// <summary>
        /// SaveCaseFileToDms uses this comparer to skip updates of unchanged case files. It is
        /// created on first access and then reused.
        /// </summary>
        private CaseFileEqualityComparer _caseFileEqualityComparer;
        private CaseFileEqualityComparer CaseFileEqualityComparer
        {
            get
            {
                return _caseFileEqualityComparer ?? (_caseFileEqualityComparer = new CaseFileEqualityComparer());
            }
        }
        #endregion
        #region ResourceDataManager Property
        /// <summary>
        /// Every service property below follows the same pattern. The backing field stays null
        /// until the first access, then the service is fetched from the work item and cached, so a
        /// service is requested only when a transfer path actually needs it.
        /// </summary>
        private IResourceDataManager ResourceDataManager
        {
            get
            {
                return _resourceDataManager ?? (_resourceDataManager = _workItem.Services.Get<IResourceDataManager>(true));
            }
        }
        #endregion

        #region ConfigurationService Property
        private IConfigurationService ConfigurationService
        {
            get
            {
                return _configurationService ?? (_configurationService = _workItem.Services.Get<IConfigurationService>(true));
            }
        }
        #endregion

        #region ClientPersistenceService Property
        private IClientPersistenceService ClientPersistenceService
        {
            get
            {
                return _clientPersistenceService ?? (_clientPersistenceService = _workItem.Services.Get<IClientPersistenceService>(true));
            }
        }
        #endregion

        #region SysTorderelPersistenceService Property
        private ISysTorderelPersistenceService SysTorderelPersistenceService
        {
            get
            {
                return _sysTorderelPersistenceService ?? (_sysTorderelPersistenceService = _workItem.Services.Get<ISysTorderelPersistenceService>(true));
            }
        }
        #endregion

        #region CaseFilePersistenceService Property
        private ICaseFilePersistenceService CaseFilePersistenceService
        {
            get
            {
                return _caseFilePersistenceService ?? (_caseFilePersistenceService = _workItem.Services.Get<ICaseFilePersistenceService>(true));
            }
        }
        #endregion

        #region CaseFileReferencePersistenceService Property
        private ICaseFileReferencePersistenceService CaseFileReferencePersistenceService
        {
            get
            {
                return _caseFileReferencePersistenceService ?? (_caseFileReferencePersistenceService = _workItem.Services.Get<ICaseFileReferencePersistenceService>(true));
            }
        }
        #endregion

        #region OrderPersistenceService Property
        private IOrderPersistenceService OrderPersistenceService
        {
            get
            {
                return _orderPersistenceService ?? (_orderPersistenceService = _workItem.Services.Get<IOrderPersistenceService>(true));
            }
        }
        #endregion

        #region PropertyPersistenceService Property
        private IPropertyPersistenceService PropertyPersistenceService
        {
            get
            {
                return _propertyPersistenceService ?? (_propertyPersistenceService = _workItem.Services.Get<IPropertyPersistenceService>(true));
            }
        }
        #endregion

        #region LawyerDataProvider Property
        private ILawyerDataProvider LawyerDataProvider
        {
            get
            {
                return _lawyerDataProvider ?? (_lawyerDataProvider = _workItem.Services.Get<ILawyerDataProvider>(true));
            }
        }
        #endregion
        #region ProtocolMasterDataTransferManager Property
        /// <summary>
        /// Protocol writer that records headers, per-item warnings and errors, and final counts
        /// into the TransferResult. Nearly every path in this class reports its outcome through it.
        /// </summary>
        private IProtocolMasterDataTransferManager ProtocolMasterDataTransferManager
        {
            get
            {
                return _protocolMasterDataTransferManager ?? (_protocolMasterDataTransferManager = _workItem.Services.Get<IProtocolMasterDataTransferManager>(true));
            }
        }
        #endregion
        #region MasterDataTransferCacheManager Property
        /// <summary>
        /// Shared cache for clerks, companies, branches, clients, orders and units.
        /// TransferMultipleCaseFile fills its clerk list before package reading, and
        /// SetActualReferencedDataAndDefaults reads from it for every case file.
        /// </summary>
        private IMasterDataTransferCacheManager MasterDataTransferCacheManager
        {
            get
            {
                return _masterDataTransferCacheManager ?? (_masterDataTransferCacheManager = _workItem.Services.Get<IMasterDataTransferCacheManager>(true));
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Only stores the work item. No service is resolved here, so construction does not touch
        /// any of the services used later.
        /// </summary>
        public CaseFileMasterDataTransferManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }
        #endregion

        #region ICaseFileMasterDataTransferManager Members
        /// <summary>
        /// Entry point. It returns an empty TransferResult when case files are not selected, runs
        /// the single-file path when SpecificCaseFile is set, and otherwise runs the multi-filter
        /// path. A DmsAppComponentsBusinessException becomes an error entry on the result. Any
        /// other exception is also recorded there and is rethrown only when DmsExceptionHelper
        /// classifies it as a system exception, so callers normally get a result rather than an
        /// exception.
        /// </summary>
        public TransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.ExecuteMasterDataTransfer, null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(dataTransferOptions, "dataTransferOptions");
                Guard.ArgumentNotNull(dataTransferResult, "dataTransferResult");
                TransferResult transferResult = new TransferResult();
                try
                {
                    // Case files were not requested, so the untouched result is returned and no
                    // protocol header is written.
                    if (!dataTransferOptions.CaseFiles)
                    {
                        return transferResult;
                    }

                    // The filter object is required from here on, because every path below reads
                    // its flags.
                    Guard.ArgumentNotNull(dataTransferOptions.FilterCaseFiles, "DataTransferOptions.FilterCaseFiles");
                    if (dataTransferOptions.FilterCaseFiles.SpecificCaseFile)
                    {
                        // A specific transfer needs either a GUID or a register number. With
                        // neither set, nothing is read and the empty result is returned without a
                        // protocol entry.
                        if (dataTransferOptions.FilterCaseFiles.SearchGuid == Guid.Empty && String.IsNullOrEmpty(dataTransferOptions.FilterCaseFiles.SearchRegisterNr))
                        {
                            return transferResult;
                        }

                        return TransferSingleCaseFile(waitingDialog, dataTransferOptions, transferResult, dataTransferResult);
                    }

                    // All filters other than the single file, including the GUID list, go through
                    // TransferMultipleCaseFile.
                    return TransferMultipleCaseFile(waitingDialog, dataTransferOptions, transferResult, dataTransferResult);
                }
                catch (DmsAppComponentsBusinessException exc)
                {
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.CaseFileMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, exc, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Write_Result_Error");
                }
                catch (Exception exc)
                {
                    ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.CaseFileMasterDataTransferManagerModule.ExecuteMasterDataTransfer, Namespace.TraceCategory, transferResult, exc, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Write_Result_Error");
                    if (DmsExceptionHelper.IsSystemException(exc))
                    {
                        throw;
                    }
                }
                return transferResult;
            }
        }
        #endregion

        #region private methods for master data transfer
        /// <summary>
        /// Runs the selected filter steps in a fixed order: all or changed files first, then active
        /// files, then the explicit GUID list. Each step adds its own result into transferResult.
        /// NoFilter returns right after the full transfer, so the active and GUID list options are
        /// not run in that case. After the changed or full step, and again after the active step,
        /// CheckContinueWorkAllowed on the merged result can end the run early.
        /// </summary>
        private TransferResult TransferMultipleCaseFile(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, TransferResult transferResult, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.TransferMultipleCaseFile, null, Namespace.TraceCategory, this))
            {
                try
                {
                    if (dataTransferOptions.FilterCaseFiles.NoFilter || dataTransferOptions.FilterCaseFiles.ChangesSinceLastTransfer || dataTransferOptions.FilterCaseFiles.OnlyActiveCaseFiles)
                    {
                        // The clerk list is loaded into the cache once, before any package-based
                        // reader runs, because SetActualReferencedDataAndDefaults resolves the
                        // accounting clerk and partner for every file through that cache. A run
                        // with only the GUID list option does not trigger this load.
                        MasterDataTransferCacheManager.InitAllClerksFromDataProvider(GetFormatTypeResponsibleEmployeeOrPartner());
                    }
                    if (dataTransferOptions.FilterCaseFiles.NoFilter)
                    {
                        ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_CaseFile_Header_All");
                        TransferResult res = TransferAllCaseFiles(waitingDialog, dataTransferOptions, dataTransferResult);
                        transferResult.AddResult(res);
                        return transferResult;
                    }
                    else if (dataTransferOptions.FilterCaseFiles.ChangesSinceLastTransfer)
                    {
                        // The stored sync date is the start time of the last package run that
                        // passed SetCaseFileSyncDate. Without one there is no cutoff, so the code
                        // falls back to a full transfer and protocols that no last date was found.
                        DateTime? caseFileSyncDate = SysTorderelPersistenceService.GetSysTorderel().CaseFileSyncDate;
                        if (caseFileSyncDate != null)
                        {
                            ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_CaseFile_Header_Changed");
                            TransferResult res = TransferChangedCaseFiles(waitingDialog, caseFileSyncDate.Value, dataTransferOptions, dataTransferResult);
                            transferResult.AddResult(res);
                        }
                        else
                        {
                            ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_CaseFile_Header_All");
                            ProtocolMasterDataTransferManager.WriteLine(
                                OpCodes.CaseFileMasterDataTransferManagerModule.TransferMultipleCaseFile,
                                Namespace.TraceCategory,
                                "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_NoLastDateFound");

                            TransferResult res = TransferAllCaseFiles(waitingDialog, dataTransferOptions, dataTransferResult);
                            transferResult.AddResult(res);
                        }
                    }
                    // Stops before the next filter step when the merged result no longer allows
                    // further work, for example after a cancellation.
                    if (!transferResult.CheckContinueWorkAllowed())
                    {
                        return transferResult;
                    }
                    if (dataTransferOptions.FilterCaseFiles.OnlyActiveCaseFiles)
                    {
                        ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_CaseFile_Header_Active");
                        TransferResult res = TransferAllCaseFileFilterActiveCaseFile(waitingDialog, dataTransferOptions, dataTransferResult);
                        transferResult.AddResult(res);
                    }
                    if (!transferResult.CheckContinueWorkAllowed())
                    {
                        return transferResult;
                    }
                    // The GUID list step runs only when its option is set and the list holds at
                    // least one GUID.
                    if (dataTransferOptions.FilterCaseFiles.SpecificCaseFileList &&
                        dataTransferOptions.FilterCaseFiles.SearchGuidList != null &&
                        dataTransferOptions.FilterCaseFiles.SearchGuidList.Any())
                    {
                        ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_CaseFile_Header_Specific_Multi");
                        TransferResult res = TransferSpecificCaseFiles(waitingDialog, dataTransferOptions, dataTransferResult);
                        transferResult.AddResult(res);
                    }
                }
                finally
                {
                    // Runs even when a step throws or returns early. As soon as the merged result
                    // counts at least one saved file, order relations to case files are refreshed
                    // in one pass, instead of per file as on the single-file path.
                    if (transferResult.CountSuccessful > 0)
                    {
                        RefreshRelationToCaseFiles();
                    }
                }

                return transferResult;
            }
        }

        /// <summary>
        /// Transfers one case file, found by register number or GUID, saves it with its file
        /// reference and refreshes its order relations right away. The outcome is always
        /// protocolled through ProtokollAndSetCountsSingleTransfer: as failed when the file cannot
        /// be found, otherwise with the save outcome, including when the save throws.
        /// </summary>
        private TransferResult TransferSingleCaseFile(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, TransferResult transferResult, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.TransferSingleCaseFile, null, Namespace.TraceCategory, this))
            {
                ProtocolMasterDataTransferManager.HeaderObject("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Protocol_CaseFile_Header_Specific_Single");
                TransferResult res = new TransferResult();
                ICaseFile caseFile = null;

                string waitingText = ResourceDataManager.Get<String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Read_SingleTransfer_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                SetWaitingSubText(waitingDialog, waitingText);
                if (dataTransferOptions.FilterCaseFiles.SpecificCaseFile)
                {
                    // The register number wins over the GUID when both are given.
                    // GetBez(FilterCaseFiles) applies the same preference, so the protocol names
                    // the key that was actually used.
                    if (!String.IsNullOrWhiteSpace(dataTransferOptions.FilterCaseFiles.SearchRegisterNr))
                    {
                        caseFile = LawyerDataProvider.GetCaseFileFilterSpecificCaseFileByRegisterNr(dataTransferOptions.FilterCaseFiles.SearchRegisterNr);
                    }
                    else if (dataTransferOptions.FilterCaseFiles.SearchGuid != Guid.Empty)
                    {
                        caseFile = LawyerDataProvider.GetCaseFileFilterSpecificCaseFileByGuid(dataTransferOptions.FilterCaseFiles.SearchGuid.ToString());
                    }
                }
                else
                {
                    DmsRecorder.RecordError(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.TransferSingleCaseFile, Namespace.TraceCategory, "Invalid Filter for caseFile set!");
                }

                // The data provider did not return the file, so it is recorded as one failed
                // single transfer named from the filter, and the method ends without touching DMS.
                if (caseFile == null)
                {
                    ProtocolMasterDataTransferManager.ProtokollAndSetCountsSingleTransfer(OpCodes.CaseFileMasterDataTransferManagerModule.TransferSingleCaseFile, Namespace.TraceCategory, transferResult, false, GetBez(dataTransferOptions.FilterCaseFiles));
                    return transferResult;
                }
                bool transOk = false;
                try
                {
                    waitingText = ResourceDataManager.Get<String>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Write_SingleTransfer_Progress", "Torderel.PeldeRel.AppComponents.Resources");
                    SetWaitingSubText(waitingDialog, waitingText);
                    SaveCaseFileAndCaseFileReferenceToDms(caseFile, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                    // Unlike the multi-file paths, relations are refreshed for this one file,
                    // directly after it is saved.
                    RefreshRelationToCaseFile(caseFile);
                    transOk = true;
                }
                catch (Exception ex)
                {
                    // A DMS exception becomes a warning for this file and the method still returns
                    // normally. Any other exception is rethrown after the finally block has
                    // protocolled the failure.
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OpCodes.CaseFileMasterDataTransferManagerModule.TransferSingleCaseFile, Namespace.TraceCategory, transferResult, ex, caseFile.GetBez(ResourceDataManager));
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    // transOk is still false when the save or the refresh threw, so the single
                    // transfer is counted as failed in every error case.
                    ProtocolMasterDataTransferManager.ProtokollAndSetCountsSingleTransfer(OpCodes.CaseFileMasterDataTransferManagerModule.TransferSingleCaseFile, Namespace.TraceCategory, transferResult, transOk, caseFile.GetBez(ResourceDataManager));
                }
                transferResult.AddResult(res);
                return transferResult;
            }
        }

        /// <summary>
        /// Serializes case files to an XML string through the CaseFileXml wrapper, with no XML
        /// declaration and no namespace declarations. A null list serializes as an empty list
        /// rather than failing. Serialization errors are recorded; system exceptions are rethrown
        /// unchanged and all others are wrapped in DmsAppComponentsBusinessException.
        /// </summary>
        public string CaseFileListToXml(IEnumerable<ICaseFile> caseFileList)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.CaseFileListToXml, null, Namespace.TraceCategory, this))
            {
                string dtoListAsXmlText;
                IList<CaseFileXml> caseFileXmlList = new List<CaseFileXml>();
                if (caseFileList == null)
                {
                    caseFileList = new List<ICaseFile>(0);
                }

                // Each interface object is wrapped in a CaseFileXml before serialization, because
                // XmlSerializer cannot serialize interface types and is given the concrete
                // List<CaseFileXml> type instead.
                foreach (ICaseFile caseFile in caseFileList)
                {
                    CaseFileXml caseFileXml = new CaseFileXml(caseFile);
                    caseFileXmlList.Add(caseFileXml);
                }

                try
                {
                    using (StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture))
                    {
                        // OmitXmlDeclaration makes the string start directly at the root element.
                        // Setting CheckCharacters to false lets characters outside the XML
                        // character range be written instead of raising an error during
                        // serialization.
                        XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                        xmlWriterSettings.OmitXmlDeclaration = true;
                        xmlWriterSettings.CheckCharacters = false;
                        XmlSerializerNamespaces xmlSerializerNamespaces = new XmlSerializerNamespaces();
                        // Mapping the empty prefix to the empty namespace stops XmlSerializer from
                        // adding its default xsi and xsd namespace declarations to the root
                        // element.
                        xmlSerializerNamespaces.Add("", "");
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<CaseFileXml>));
                        XmlWriter build = XmlWriter.Create(stringWriter, xmlWriterSettings);
                        xmlSerializer.Serialize(build, caseFileXmlList, xmlSerializerNamespaces);
                        // The text is taken from the StringWriter after Serialize has written the
                        // whole list through the XmlWriter.
                        dtoListAsXmlText = stringWriter.ToString();
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Serialization, OpCodes.CaseFileMasterDataTransferManagerModule.CaseFileListToXml, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }
                    throw new DmsAppComponentsBusinessException("Error while generate xml for caseFiles.", ex);
                }

                return dtoListAsXmlText;
            }
        }


        /// <summary>
        /// Returns true and marks the result as Canceled when the dialog's token has been
        /// cancelled. Without a dialog a run can never be cancelled. The Canceled code later stops
        /// SetCaseFileSyncDate and the completion property stamps from writing their updates.
        /// </summary>
        private bool CheckWaitingCanceled(IWaitDialog waitingDialog, TransferResult transferResult)
        {
            if (waitingDialog != null)
            {
                if (waitingDialog.CancellationToken.IsCancellationRequested)
                {
                    transferResult.ResultCode = ResultCode.Canceled;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// All progress texts go through this method, so a null dialog is simply ignored.
        /// </summary>
        private void SetWaitingSubText(IWaitDialog waitDialog, string subText)
        {
            if (waitDialog == null)
            {
                return;
            }
            waitDialog.SubStatusText = subText;
        }
        /// <summary>
        /// Refreshes the order relation for one case file first, then the case file's redundant
        /// order relation.
        /// </summary>
        private void RefreshRelationToCaseFile(ICaseFile caseFile)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.RefreshRelationToCaseFile, null, Namespace.TraceCategory, this))
            {
                OrderPersistenceService.RefreshRelationToCaseFile(caseFile);
                CaseFilePersistenceService.RefreshRedundantRelationOrderForCaseFile(caseFile);
            }
        }

        /// <summary>
        /// Bulk counterpart used after multi-file runs; only the order side is refreshed here.
        /// </summary>
        private void RefreshRelationToCaseFiles()
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.RefreshRelationToCaseFiles, null, Namespace.TraceCategory, this))
            {
                OrderPersistenceService.RefreshRelationToCaseFiles();
            }
        }

        /// <summary>
        /// Reads all case files from the data provider in packages of the configured size and hands
        /// the reader to TransferCaseFiles. The reader is disposed when the transfer ends or
        /// throws. Afterwards the TransAllCaseFilesOk property is stamped, which happens only if
        /// the result code is still Ok.
        /// </summary>
        private TransferResult TransferAllCaseFiles(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.TransferAllCaseFiles, null, Namespace.TraceCategory, this))
            {
                TransferResult transferResult = new TransferResult();
                int averageCaseFilePackageSize = GetAverageCaseFilePackageSize();
                string waitingSubTextRead = ResourceDataManager.Get<String>(
                    "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Read_All_Progress",
                    "Torderel.PeldeRel.AppComponents.Resources");
                SetWaitingSubText(waitingDialog, waitingSubTextRead);
                // Without a dialog a new CancellationToken is passed. It can never be cancelled,
                // so the reader runs to the end.
                using (ICaseFilePackageReader caseFilePackageDataReader = LawyerDataProvider.GetCaseFilesAllAsPackages(averageCaseFilePackageSize, waitingDialog?.CancellationToken ?? new System.Threading.CancellationToken()))
                {
                    string waitingSubTextWrite = ResourceDataManager.Get<String>(
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Write_All_Progress",
                        "Torderel.PeldeRel.AppComponents.Resources");
                    TransferResult transferCaseFilesTransferResult = TransferCaseFiles(waitingDialog, waitingSubTextRead, waitingSubTextWrite, caseFilePackageDataReader, dataTransferOptions, dataTransferResult);
                    transferResult.AddResult(transferCaseFilesTransferResult);
                }
                SetPropertyTransAllCaseFilesOk(transferResult);
                return transferResult;
            }
        }

        /// <summary>
        /// Same flow as TransferAllCaseFiles, using the active-files reader, but no completion
        /// property is stamped. TransferCaseFiles may still move the sync date.
        /// </summary>
        private TransferResult TransferAllCaseFileFilterActiveCaseFile(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.TransferAllCaseFileFilterActiveCaseFile, null, Namespace.TraceCategory, this))
            {
                TransferResult transferResult = new TransferResult();
                int averageCaseFilePackageSize = GetAverageCaseFilePackageSize();
                string waitingSubTextRead = ResourceDataManager.Get<String>(
                    "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Read_Active_Progress",
                    "Torderel.PeldeRel.AppComponents.Resources");
                SetWaitingSubText(waitingDialog, waitingSubTextRead);
                using (ICaseFilePackageReader caseFilePackageDataReader = LawyerDataProvider.GetCaseFilesFilterActiveCaseFilesAsPackages(averageCaseFilePackageSize, waitingDialog?.CancellationToken ?? new System.Threading.CancellationToken()))
                {
                    string waitingSubTextWrite = ResourceDataManager.Get<String>(
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Write_FilterActiveCaseFile_Progress",
                        "Torderel.PeldeRel.AppComponents.Resources");
                    TransferResult transferCaseFilesTransferResult = TransferCaseFiles(waitingDialog, waitingSubTextRead, waitingSubTextWrite, caseFilePackageDataReader, dataTransferOptions, dataTransferResult);
                    transferResult.AddResult(transferCaseFilesTransferResult);
                }
                return transferResult;
            }
        }

        /// <summary>
        /// Reads only the files the provider reports as changed since caseFileSyncDate, then stamps
        /// TransChaCaseFilesOk when the result is still Ok.
        /// </summary>
        private TransferResult TransferChangedCaseFiles(IWaitDialog waitingDialog, DateTime caseFileSyncDate, DataTransferOptions dataTransferOptions, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.TransferChangedCaseFiles, null, Namespace.TraceCategory, this))
            {
                TransferResult transferResult = new TransferResult();
                int averageCaseFilePackageSize = GetAverageCaseFilePackageSize();
                string waitingSubTextRead = ResourceDataManager.Get<String>(
                    "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Read_Changed_Progress",
                    "Torderel.PeldeRel.AppComponents.Resources");
                SetWaitingSubText(waitingDialog, waitingSubTextRead);
                using (ICaseFilePackageReader caseFilePackageDataReader = LawyerDataProvider.GetCaseFilesFilterChangedCaseFilesAsPackages(
                    caseFileSyncDate,
                    averageCaseFilePackageSize,
                    waitingDialog?.CancellationToken ?? new System.Threading.CancellationToken()))
                {
                    string waitingSubTextWrite = ResourceDataManager.Get<String>(
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Write_AllChanged_Progress",
                        "Torderel.PeldeRel.AppComponents.Resources");
                    TransferResult transferCaseFilesTransferResult = TransferCaseFiles(waitingDialog, waitingSubTextRead, waitingSubTextWrite, caseFilePackageDataReader, dataTransferOptions, dataTransferResult);
                    transferResult.AddResult(transferCaseFilesTransferResult);
                }
                SetPropertyTransChangedCaseFilesOk(transferResult);
                return transferResult;
            }
        }

        /// <summary>
        /// Transfers the case files with the listed GUIDs in a single read, without packaging, XML
        /// mode or sync date handling. Every requested GUID missing from the provider's answer is
        /// protocolled as a read warning. Referenced clients and orders are transferred once for
        /// all found files, and each file is then saved on its own.
        /// </summary>
        private TransferResult TransferSpecificCaseFiles(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.TransferSpecificCaseFiles, null, Namespace.TraceCategory, this))
            {
                TransferResult transferResult = new TransferResult(ResultCode.Ok, 0, 0);
                IEnumerable<Guid> searchGuids = dataTransferOptions.FilterCaseFiles.SearchGuidList;
                if (searchGuids == null)
                {
                    ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OpCodes.CaseFileMasterDataTransferManagerModule.TransferSpecificCaseFiles, Namespace.TraceCategory, transferResult, 0, 0, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleCaseFile");
                    return transferResult;
                }
                // The GUIDs are materialized once, so the provider call and the missing-GUID check
                // use the same sequence.
                IEnumerable<Guid> dtoGuids = searchGuids as Guid[] ?? searchGuids.ToArray();
                if (!new List<Guid>(dtoGuids).Any())
                {
                    ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OpCodes.CaseFileMasterDataTransferManagerModule.TransferSpecificCaseFiles, Namespace.TraceCategory, transferResult, 0, 0, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleCaseFile");
                    return transferResult;
                }
                string waitingSubTextRead = ResourceDataManager.Get<String>(
                    "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Read_SpecificGuids_Progress",
                    "Torderel.PeldeRel.AppComponents.Resources");
                SetWaitingSubText(waitingDialog, waitingSubTextRead);
                IEnumerable<ICaseFile> caseFileList = LawyerDataProvider.GetCaseFilesHavingGuids(dtoGuids, waitingDialog?.CancellationToken ?? new System.Threading.CancellationToken());
                // Materialized so that the count, the reference transfer and the save loop all see
                // the same files without enumerating the provider's result again.
                ICaseFile[] caseFileArray = caseFileList as ICaseFile[] ?? caseFileList.ToArray();
                CreateProtokollForNotExistingGuids(transferResult, dtoGuids, caseFileArray);

                int countTotalActual = 0;
                int countSuccessful = 0;
                int transferCount = caseFileArray.Count();
                // References for all found files are transferred in one call before the save loop
                // starts, not once per file.
                TranserReferencedDataFromPackage(waitingDialog, caseFileArray, dataTransferOptions, dataTransferResult);
                string waitingSubTextWrite = ResourceDataManager.Get<String>(
                    "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Write_SpecificGuids_Progress",
                    "Torderel.PeldeRel.AppComponents.Resources");
                foreach (ICaseFile caseFile in caseFileArray)
                {
                    try
                    {
                        // A cancellation stops the loop and leaves the result marked Canceled.
                        // Files already saved stay saved.
                        if (CheckWaitingCanceled(waitingDialog, transferResult))
                        {
                            break;
                        }
                        countTotalActual++;
                        SetWaitingSubText(waitingDialog, $" {waitingSubTextWrite} {countTotalActual} von {transferCount}");
                        SaveCaseFileAndCaseFileReferenceToDms(caseFile, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                        countSuccessful++;
                    }
                    catch (Exception ex)
                    {
                        if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(ex))
                        {
                            ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OpCodes.CaseFileMasterDataTransferManagerModule.TransferSpecificCaseFiles, Namespace.TraceCategory, transferResult, ex, caseFile.GetBez(ResourceDataManager));
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
                // The counts compare files saved with files returned by the provider, so GUIDs
                // that were not found appear only as read warnings and not in transferCount.
                // Example: 5 GUIDs requested, 4 found and 1 save failing gives 3 of 4.
                ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OpCodes.CaseFileMasterDataTransferManagerModule.TransferSpecificCaseFiles, Namespace.TraceCategory, transferResult, countSuccessful, transferCount, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleCaseFile");
                return transferResult;
            }
        }

        /// <summary>
        /// Compares the requested GUIDs with the GUIDs of the returned case files and writes one
        /// read warning for each requested GUID without a match. Example: requested A, B and C with
        /// returned files A and C produce a single warning naming B. Each returned file's Guid
        /// string must be in a format the Guid constructor accepts, and an empty GUID is ignored.
        /// Matching is a nested loop, so its cost grows with the number of requested GUIDs times
        /// the number of returned ones.
        /// </summary>
        private void CreateProtokollForNotExistingGuids(TransferResult transferResult, IEnumerable<Guid> searchGuids, IEnumerable<ICaseFile> caseFileList)
        {
            if (caseFileList == null)
            {
                return;
            }
            IEnumerable<Guid> dtoGuids = searchGuids as Guid[] ?? searchGuids.ToArray();
            if (searchGuids == null || !dtoGuids.Any())
            {
                return;
            }

            IList<Guid> readGuids = new List<Guid>();
            foreach (ICaseFile caseFileDto in caseFileList)
            {
                Guid guidRead = new Guid(caseFileDto.Guid);
                if (guidRead != Guid.Empty)
                {
                    readGuids.Add(guidRead);
                }
            }

            foreach (Guid dtoGuid in dtoGuids)
            {
                bool isPresent = false;
                foreach (Guid readGuid in readGuids)
                {
                    if (readGuid.Equals(dtoGuid))
                    {
                        isPresent = true;
                        break;
                    }
                }
                if (!isPresent)
                {
                    ProtocolMasterDataTransferManager.ProtcolAndResultWarningObjectRead(OpCodes.CaseFileMasterDataTransferManagerModule.TransferSpecificCaseFiles, Namespace.TraceCategory, transferResult, null, GetBez(dtoGuid));
                }
            }
        }

        /// <summary>
        /// Builds the protocol name for a case file from the single-case-file resource text,
        /// inserting the GUID as its first format argument.
        /// </summary>
        private string GetBez(Guid caseFileGuid)
        {
            string caseFileBez = ResourceDataManager.Get<String>(
                "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_SingleCaseFile", "Torderel.PeldeRel.AppComponents.Resources");
            return String.Format(caseFileBez, caseFileGuid);
        }

        /// <summary>
        /// Uses the same resource text as GetBez(Guid), filled with the register number if one is
        /// set and otherwise with the GUID. A null filter gives an empty name.
        /// </summary>
        private string GetBez(FilterCaseFiles filter)
        {
            if (filter == null)
            {
                return String.Empty;
            }
            string caseFileBez = ResourceDataManager.Get<String>(
                "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_SingleCaseFile", "Torderel.PeldeRel.AppComponents.Resources");

            string bez;
            if (!String.IsNullOrWhiteSpace(filter.SearchRegisterNr))
            {
                bez = String.Format(caseFileBez, filter.SearchRegisterNr);
            }
            else
            {
                bez = String.Format(caseFileBez, filter.SearchGuid);
            }
            return bez;
        }

        /// <summary>
        /// Core package loop shared by the all, changed and active paths. It reads packages until
        /// the reader returns null and transfers each package's referenced clients and orders
        /// first. It then either buffers resolved files for XML batch saving or saves each file
        /// together with its reference. Per-file DMS exceptions become warnings and the loop
        /// continues; other exceptions leave the method. At the end the counts are protocolled
        /// against the reader's total, and the sync date may be moved.
        /// </summary>
        private TransferResult TransferCaseFiles(IWaitDialog waitingDialog, string waitingSubTextRead, string waitingSubTextWrite, ICaseFilePackageReader caseFilePackageDataReader, DataTransferOptions dataTransferOptions, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.TransferCaseFiles, null, Namespace.TraceCategory, this))
            {
                TransferResult transferResult = new TransferResult(ResultCode.Ok, 0, 0);
                // Captured before the first package is read. This start time, not the end time, is
                // what SetCaseFileSyncDate stores, so the next changed-since run takes its cutoff
                // from here.
                DateTime dateTimeStartTransfer = DateTime.Now;
                SetWaitingSubText(waitingDialog, waitingSubTextRead);
                // A null first package is replaced by an empty list, so the loop below still runs
                // once and then asks the reader for the next package.
                IEnumerable<ICaseFile> caseFileList = caseFilePackageDataReader.GetFirstPackage() ?? new List<ICaseFile>(0);
                // The mode is read once per call, so a change of the property takes effect only
                // from the next call.
                bool transferCaseFileAsXml = TransferCaseFileAsXml();
                // countTotal feeds the progress text and the final protocol. Together with
                // countTotalNo it decides whether the sync date may be updated.
                int countTotal = caseFilePackageDataReader.GetTotalCaseFileCount();
                int countTotalNo = caseFilePackageDataReader.GetTotalCaseFileCountNo();
                int countSuccessful = 0;
                int countTotalActual = 0;
                if (transferCaseFileAsXml)
                {
                    int packageSizeXml = PackageSizeXml();
                    // The per-item text is kept for the per-file progress, while
                    // waitingSubTextWrite is replaced by the text shown while an XML batch is
                    // being saved.
                    string waitingSubTextWriteItem = waitingSubTextWrite;
                    waitingSubTextWrite = ResourceDataManager.Get<String>(
                        "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_Write_AsXml_Progress",
                        "Torderel.PeldeRel.AppComponents.Resources");
                    while (caseFileList != null)
                    {
                        // The package is materialized once, so the reference transfer and the file
                        // loop work on the same objects. TranserReferencedDataFromPackage runs
                        // before any file of the package is resolved, so the clients and orders it
                        // refers to have already been transferred.
                        IEnumerable<ICaseFile> wrkCaseFileList = caseFileList is ICaseFile[] ? caseFileList as ICaseFile[] : caseFileList.ToArray();
                        TranserReferencedDataFromPackage(waitingDialog, wrkCaseFileList, dataTransferOptions, dataTransferResult);
                        IList<ICaseFile> caseFileForXmlList = new List<ICaseFile>(packageSizeXml);
                        int caseFilesForXmlCounter = 0;

                        foreach (ICaseFile caseFile in wrkCaseFileList)
                        {
                            try
                            {
                                if (CheckWaitingCanceled(waitingDialog, transferResult))
                                {
                                    break;
                                }
                                countTotalActual++;
                                SetWaitingSubText(waitingDialog, $" {waitingSubTextWriteItem} {countTotalActual} von {countTotal}");
                                // In XML mode the file is only resolved and given its defaults
                                // here. It is not compared with a stored case file, and no
                                // per-file insert or update takes place.
                                SetActualReferencedDataAndDefaults(caseFile, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                                caseFileForXmlList.Add(caseFile);
                                caseFilesForXmlCounter++;
                                // When the buffer is full, the batch is serialized and saved in
                                // one call. Example: with a batch size of 10000 and a package of
                                // 25000 files, batches are saved at 10000 and 20000, and the
                                // remaining 5000 after the loop.
                                if (caseFilesForXmlCounter >= packageSizeXml)
                                {
                                    countSuccessful = SaveCaseFilePackageAsXml(waitingDialog, waitingSubTextWrite, caseFileForXmlList, countSuccessful, transferResult);
                                    caseFileForXmlList = new List<ICaseFile>(packageSizeXml);
                                    caseFilesForXmlCounter = 0;
                                }
                            }
                            catch (Exception exc)
                            {
                                // A file that fails to resolve is not added to the buffer, so it
                                // is absent from the XML and not counted.
                                if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exc))
                                {
                                    ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OpCodes.CaseFileMasterDataTransferManagerModule.TransferCaseFiles, Namespace.TraceCategory, transferResult, exc, caseFile.GetBez(ResourceDataManager));
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }
                        // Flushes the remainder of this package, also after a cancellation break,
                        // so a batch never spans two reader packages.
                        if (caseFileForXmlList.Any())
                        {
                            countSuccessful = SaveCaseFilePackageAsXml(waitingDialog, waitingSubTextWrite, caseFileForXmlList, countSuccessful, transferResult);
                        }
                        // Checked again after the flush, so a cancellation ends the outer loop
                        // instead of reading another package.
                        if (CheckWaitingCanceled(waitingDialog, transferResult))
                        {
                            break;
                        }
                        SetWaitingSubText(waitingDialog, waitingSubTextRead);
                        caseFileList = caseFilePackageDataReader.GetNextPackage();
                    }
                }
                else
                {
                    // Per-file mode: each file is resolved, compared with DMS and inserted or
                    // updated together with its file reference. It is counted only when all of
                    // that succeeds.
                    while (caseFileList != null)
                    {
                        IEnumerable<ICaseFile> wrkCaseFileList = caseFileList is ICaseFile[] ? caseFileList as ICaseFile[] : caseFileList.ToArray();
                        TranserReferencedDataFromPackage(waitingDialog, wrkCaseFileList, dataTransferOptions, dataTransferResult);
                        foreach (ICaseFile caseFile in wrkCaseFileList)
                        {
                            try
                            {
                                if (CheckWaitingCanceled(waitingDialog, transferResult))
                                {
                                    break;
                                }
                                countTotalActual++;
                                SetWaitingSubText(waitingDialog, $" {waitingSubTextWrite} {countTotalActual} von {countTotal}");
                                SaveCaseFileAndCaseFileReferenceToDms(caseFile, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                                countSuccessful++;
                            }
                            catch (Exception exc)
                            {
                                if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exc))
                                {
                                    ProtocolMasterDataTransferManager.ProtcolAndResultWarningObject(OpCodes.CaseFileMasterDataTransferManagerModule.TransferCaseFiles, Namespace.TraceCategory, transferResult, exc, caseFile.GetBez(ResourceDataManager));
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }
                        if (CheckWaitingCanceled(waitingDialog, transferResult))
                        {
                            break;
                        }
                        SetWaitingSubText(waitingDialog, waitingSubTextRead);
                        caseFileList = caseFilePackageDataReader.GetNextPackage();
                    }
                }
                // Example: 1000 files reported by the reader, with 998 saved and 2 warnings, gives
                // 998 of 1000 in the protocol.
                ProtocolMasterDataTransferManager.ProtokollAndSetCounts(OpCodes.CaseFileMasterDataTransferManagerModule.TransferCaseFiles, Namespace.TraceCategory, transferResult, countSuccessful, countTotal, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_ItemName_MultipleCaseFile");
                #region In Eigenschaft CaseFileSyncDate Schreibdatum speichern
                // Runs for every caller of this method, including the active-files path, and also
                // after a cancellation. SetCaseFileSyncDate itself decides from the result code
                // and the counts whether the date moves.
                SetCaseFileSyncDate(transferResult, dateTimeStartTransfer, countTotal, countTotalNo);
                #endregion

                return transferResult;
            }
        }

        /// <summary>
        /// Serializes one buffer and saves it through SaveCaseFiles, adding the buffer size to
        /// countSuccessful only when both steps succeed. The updated or unchanged count is
        /// returned, and the caller keeps it as the running total. On failure the XML text is
        /// dumped; it is still empty when serialization itself failed. A DMS exception becomes an
        /// error on the result and the batch adds nothing to the count; any other exception is
        /// rethrown.
        /// </summary>
        private int SaveCaseFilePackageAsXml(IWaitDialog waitingDialog, string waitingSubTextWrite, IList<ICaseFile> caseFileForXmlList, int countSuccessful, TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.SaveCaseFilePackageAsXml, null, Namespace.TraceCategory, this))
            {
                string caseFilesAsXml = String.Empty;
                try
                {
                    SetWaitingSubText(waitingDialog, waitingSubTextWrite);
                    caseFilesAsXml = CaseFileListToXml(caseFileForXmlList);
                    CaseFilePersistenceService.SaveCaseFiles(caseFilesAsXml, "transferxml");
                    countSuccessful += caseFileForXmlList.Count;
                }
                catch (Exception exc)
                {
                    MasterDataTransferHelper.DumpXml("CaseFileXml", caseFilesAsXml, exc);
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exc))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultError(OpCodes.CaseFileMasterDataTransferManagerModule.TransferCaseFiles, Namespace.TraceCategory, transferResult, exc, null, "Schwerer Fehler bei der Übernahme der Akten!");
                    }
                    else
                    {
                        throw;
                    }
                }
                return countSuccessful;
            }
        }

        /// <summary>
        /// Collects the clients and orders referenced by a package and transfers them through the
        /// cache manager before the package's case files are resolved. Nothing happens unless
        /// clients or orders are selected together with their filter for entries referenced by the
        /// selected case files. Client GUID strings that do not parse are skipped. GUIDs and order
        /// year numbers are deduplicated, so each is transferred once per package. When the
        /// matching option is on, every case file must carry a non-null Client or Order object,
        /// because it is dereferenced.
        /// </summary>
        private void TranserReferencedDataFromPackage(IWaitDialog waitingDialog, IEnumerable<ICaseFile> caseFileList, DataTransferOptions dataTransferOptions, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.TranserReferencedDataFromPackage, null, Namespace.TraceCategory, this))
            {
                if (caseFileList == null)
                {
                    return;
                }
                bool transferClients = false;
                bool transferOrders = false;
                if (dataTransferOptions.Clients && dataTransferOptions.FilterClients.ReferencingSelectedCaseFile)
                {
                    transferClients = true;
                }
                if (dataTransferOptions.Orders && dataTransferOptions.FilterOrders.ReferencingSelectedCaseFile)
                {
                    transferOrders = true;
                }
                if (!transferClients && !transferOrders)
                {
                    return;
                }
                IList<Guid> clientGuids = new List<Guid>();
                IList<string> orderNumbers = new List<string>();

                foreach (ICaseFile caseFile in caseFileList)
                {
                    if (transferClients)
                    {
                        string actualClientGuid = caseFile.Client.Guid;
                        if (!String.IsNullOrWhiteSpace(actualClientGuid))
                        {
                            Guid parsedClientGuid;
                            if (Guid.TryParse(actualClientGuid, out parsedClientGuid))
                            {
                                if (!clientGuids.Contains(parsedClientGuid))
                                {
                                    clientGuids.Add(parsedClientGuid);
                                }
                            }
                        }
                    }
                    if (transferOrders && !String.IsNullOrWhiteSpace(caseFile.Order.YearNumber))
                    {
                        string orderNumberYear = caseFile.Order.YearNumber;
                        if (!String.IsNullOrWhiteSpace(orderNumberYear))
                        {
                            if (!orderNumbers.Contains(orderNumberYear))
                            {
                                orderNumbers.Add(orderNumberYear);
                            }
                        }
                    }
                }

                // Empty lists are not passed on, so a package without valid references causes no
                // transfer call.
                if (clientGuids.Count > 0)
                {
                    MasterDataTransferCacheManager.TransferClients(waitingDialog, clientGuids, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                }
                if (orderNumbers.Count > 0)
                {
                    MasterDataTransferCacheManager.TransferOrders(waitingDialog, orderNumbers, dataTransferOptions.RefreshReferencedDataFromDataProvider, dataTransferResult);
                }
            }
        }

        /// <summary>
        /// Saves the case file first and then its file reference. The reference is taken from the
        /// DMS-side case file returned by SaveCaseFileToDms, which carries the incoming reference
        /// data after an insert or update.
        /// </summary>
        private void SaveCaseFileAndCaseFileReferenceToDms(ICaseFile caseFile, bool refreshDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.SaveCaseFileAndCaseFileReferenceToDms, null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(caseFile, "caseFile");
                ICaseFile caseFileSaved = SaveCaseFileToDms(caseFile, refreshDataFromDataProvider, dataTransferResult);
                SaveCaseFileReferenceToDms(caseFileSaved);
            }
        }

        /// <summary>
        /// Replaces the references of an incoming case file in place with objects from the cache
        /// and fills in defaults, so the comparison and the save both see resolved values. Company
        /// and branch are always replaced from the cache. A client or order with a blank key, or
        /// whose resolved object has a blank key, is replaced by the advocate default. Unit,
        /// accounting clerk and partner are cleared when no matching entry is found.
        /// </summary>
        private void SetActualReferencedDataAndDefaults(ICaseFile caseFile, bool refreshDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            caseFile.Company = MasterDataTransferCacheManager.GetCompanyByGuid(caseFile.Company.Guid, refreshDataFromDataProvider);
            caseFile.Branch = MasterDataTransferCacheManager.GetBranchByGuid(caseFile.Branch.Guid);

            string clientGuid = caseFile.Client.Guid;
            if (!String.IsNullOrWhiteSpace(clientGuid))
            {
                IClient client = MasterDataTransferCacheManager.GetClientByGuid(clientGuid, refreshDataFromDataProvider, dataTransferResult);
                caseFile.Client = client;
            }
            // Checked after the lookup, so both a missing GUID and a looked-up client with a blank
            // GUID end up with the default client.
            if (String.IsNullOrWhiteSpace(caseFile.Client.Guid))
            {
                caseFile.Client = AdvocateDefaultClient;
            }

            string orderNumber = caseFile.Order.YearNumber;
            if (!String.IsNullOrWhiteSpace(orderNumber))
            {
                caseFile.Order = MasterDataTransferCacheManager.GetOrderByYearNumber(orderNumber, refreshDataFromDataProvider, dataTransferResult);
            }
            // The same rule applies to orders, keyed by the year number.
            if (String.IsNullOrWhiteSpace(caseFile.Order.YearNumber))
            {
                caseFile.Order = AdvocateDefaultOrder;
            }

            string unitNumber = caseFile.UnitNumber;
            IUnit unit = MasterDataTransferCacheManager.GetUnitByNumber(unitNumber, refreshDataFromDataProvider);
            if (unit != null)
            {
                // The unit is kept only if its number, printed as text, exactly equals the case
                // file's unit number. The comparison is ordinal, so any textual difference, such
                // as a surrounding space, clears both unit fields.
                if (String.CompareOrdinal(unit.Number.ToString(), unitNumber) == 0)
                {
                    caseFile.UnitName = unit.Name;
                }
                else
                {
                    caseFile.UnitNumber = null;
                    caseFile.UnitName = null;
                }
            }
            else
            {
                caseFile.UnitNumber = null;
                caseFile.UnitName = null;

            }

            string accountingClerkGuid = caseFile.AccountingClerkGuid;
            // Clerks are looked up by GUID using the configured format type. When none is found,
            // the GUID is cleared as well and the number falls back to 0.
            IClerk accountingClerk = MasterDataTransferCacheManager.GetClerkByGuidFromDataProvider(GetFormatTypeResponsibleEmployeeOrPartner(), accountingClerkGuid);
            if (accountingClerk != null)
            {
                caseFile.AccountingClerkNumber = accountingClerk.Number;
                caseFile.AccountingClerkName = accountingClerk.Name;
            }
            else
            {
                caseFile.AccountingClerkGuid = null;
                caseFile.AccountingClerkNumber = 0;
                caseFile.AccountingClerkName = null;
            }

            string partnerGuid = caseFile.PartnerGuid;
            // Partners come from the same clerk lookup and are cleared the same way when there is
            // no match.
            IClerk partnerClerk = MasterDataTransferCacheManager.GetClerkByGuidFromDataProvider(GetFormatTypeResponsibleEmployeeOrPartner(), partnerGuid);
            if (partnerClerk != null)
            {
                caseFile.PartnerNumber = partnerClerk.Number;
                caseFile.Partner = partnerClerk.Name;
            }
            else
            {
                caseFile.PartnerGuid = null;
                caseFile.PartnerNumber = 0;
                caseFile.Partner = null;
            }
        }

        /// <summary>
        /// Finds the stored case file by its reference number. It updates that file only when the
        /// comparer reports a difference, or inserts a new DTO when none exists. The DMS-side
        /// object is returned in every case, and SaveCaseFileReferenceToDms then works with it.
        /// </summary>
        private ICaseFile SaveCaseFileToDms(ICaseFile caseFile, bool refreshDataFromDataProvider, DataTransferResult dataTransferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.SaveCaseFileToDms, null, Namespace.TraceCategory, this))
            {
                string caseFileBez = caseFile.CaseFileReference.Number;
                // Resolution happens before the lookup and comparison, so defaults and cleared
                // fields take part in the equality check and are written on update.
                SetActualReferencedDataAndDefaults(caseFile, refreshDataFromDataProvider, dataTransferResult);
                ICaseFile caseFileSaved = GetCaseFileByNumber(caseFileBez);
                if (caseFileSaved != null)
                {
                    // Files that compare equal are only logged, so repeated full runs do not
                    // rewrite unchanged records.
                    if (!caseFileSaved.EqualsTo(caseFile, CaseFileEqualityComparer))
                    {
                        SetRelevantData(caseFileSaved, caseFile);
                        CaseFilePersistenceService.UpdateCaseFile(caseFileSaved);
                        DmsRecorder.RecordInformation(Reasons.DataAccess, OpCodes.CaseFileMasterDataTransferManagerModule.SaveCaseFileToDms, Namespace.TraceCategory, "Update CaseFile: {0}", caseFileBez);
                    }
                    else
                    {
                        DmsRecorder.RecordInformation(Reasons.DataAccess, OpCodes.CaseFileMasterDataTransferManagerModule.SaveCaseFileToDms, Namespace.TraceCategory, "No Change in CaseFile: {0}", caseFileBez);
                    }
                }
                else
                {
                    // A new DTO is filled through SetRelevantData, which writes into its
                    // CaseFileReference, so the DTO obtained here must already carry a reference
                    // object.
                    caseFileSaved = DmsServiceProvider.GetDto<ICaseFile>();
                    SetRelevantData(caseFileSaved, caseFile);
                    CaseFilePersistenceService.InsertCaseFile(caseFileSaved);
                    DmsRecorder.RecordInformation(Reasons.DataAccess, OpCodes.CaseFileMasterDataTransferManagerModule.SaveCaseFileToDms, Namespace.TraceCategory, "Insert CaseFile: {0}", caseFileBez);
                }

                return caseFileSaved;
            }
        }

        /// <summary>
        /// Saves the file reference keyed by NumberReference, using the same compare, update or
        /// insert pattern. A blank NumberReference means no reference is saved at all.
        /// </summary>
        private void SaveCaseFileReferenceToDms(ICaseFile caseFile)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.SaveCaseFileReferenceToDms, null, Namespace.TraceCategory, this))
            {
                ICaseFileReference caseFileReference = caseFile.CaseFileReference;
                string numberReference = caseFileReference.NumberReference;
                if (!String.IsNullOrWhiteSpace(numberReference))
                {
                    ICaseFileReference caseFileReferenceSaved = CaseFileReferencePersistenceService.GetCaseFileReferenceByNumberReference(numberReference);
                    if (caseFileReferenceSaved != null)
                    {
                        if (!caseFileReferenceSaved.EqualsTo(caseFileReference, CaseFileReferenceEqualityComparer))
                        {
                            SetRelevantDataToCaseFileReference(caseFileReferenceSaved, caseFileReference);
                            CaseFileReferencePersistenceService.UpdateCaseFileReference(caseFileReferenceSaved);
                            DmsRecorder.RecordInformation(Reasons.DataAccess, OpCodes.CaseFileMasterDataTransferManagerModule.SaveCaseFileReferenceToDms, Namespace.TraceCategory, "Update CaseFileReference: {0}", numberReference);
                        }
                        else
                        {
                            DmsRecorder.RecordInformation(Reasons.DataAccess, OpCodes.CaseFileMasterDataTransferManagerModule.SaveCaseFileReferenceToDms, Namespace.TraceCategory, "No Change in CaseFileReference: {0}", numberReference);
                        }
                    }
                    else
                    {
                        caseFileReferenceSaved = DmsServiceProvider.GetDto<ICaseFileReference>();
                        SetRelevantDataToCaseFileReference(caseFileReferenceSaved, caseFileReference);
                        CaseFileReferencePersistenceService.InsertCaseFileReference(caseFileReferenceSaved);
                        DmsRecorder.RecordInformation(Reasons.DataAccess, OpCodes.CaseFileMasterDataTransferManagerModule.SaveCaseFileReferenceToDms, Namespace.TraceCategory, "Insert CaseFileReference: {0}", numberReference);
                    }
                }
            }
        }

        /// <summary>
        /// Stamps the TransAllCaseFilesOk property with the current time only when the result code
        /// is exactly Ok. A run with warnings or a cancellation therefore leaves the previous stamp
        /// in place. A DMS exception while writing becomes a warning on the result; other
        /// exceptions are rethrown.
        /// </summary>
        private void SetPropertyTransAllCaseFilesOk(TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.SetPropertyTransAllCaseFilesOk, Namespace.TraceCategory, Namespace.TraceCategory, this))
            {
                try
                {
                    if (transferResult.ResultCode == ResultCode.Ok)
                    {
                        PropertyPersistenceService.SetPropertyDateTimeNow("TransAllCaseFilesOk");
                    }
                }
                catch (Exception exc)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exc))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultWarning(OpCodes.CaseFileMasterDataTransferManagerModule.SetPropertyTransAllCaseFilesOk, Namespace.TraceCategory, transferResult, default(string), "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_SetPropertyOk_Error", exc, false, "TransAllCaseFilesOk");
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }


        /// <summary>
        /// Applies the same rule as SetPropertyTransAllCaseFilesOk to the TransChaCaseFilesOk
        /// property after a changed-since run.
        /// </summary>
        private void SetPropertyTransChangedCaseFilesOk(TransferResult transferResult)
        {
            using (DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.SetPropertyTransChangedCaseFilesOk, Namespace.TraceCategory, Namespace.TraceCategory, this))
            {
                try
                {
                    if (transferResult.ResultCode == ResultCode.Ok)
                    {
                        PropertyPersistenceService.SetPropertyDateTimeNow("TransChaCaseFilesOk");
                    }
                }
                catch (Exception exc)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exc))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultWarning(OpCodes.CaseFileMasterDataTransferManagerModule.SetPropertyTransChangedCaseFilesOk, Namespace.TraceCategory, transferResult, default(string), "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_SetPropertyOk_Error", exc, false, "TransChaCaseFilesOk");
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the stored sync date to the run's start time. Unlike the completion property
        /// stamps, a result with warnings is accepted here. Example: counts of 500 and 500 with
        /// WarningOccured update the date, while 500 and 498, or a Canceled result, only record the
        /// reason in the trace. Write failures that are DMS exceptions become warnings on the
        /// result.
        /// </summary>
        private void SetCaseFileSyncDate(TransferResult transferResult, DateTime dateTimeStartTransfer, int countTotal, int countTotalNo)
        {
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.SetCaseFileSyncDate, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // CaseFileSyncDate darf nur gesetzt werden, falls alle CaseFiles korrekt übernommen wurden.
                    if (countTotal == countTotalNo && (transferResult.ResultCode == ResultCode.Ok || transferResult.ResultCode == ResultCode.WarningOccured))
                    {
                        SysTorderelPersistenceService.UpdateCaseFileSyncDate(dateTimeStartTransfer);
                    }
                    else
                    {
                        recorderScope.RecordInformation("CaseFileSyncDate not updated to sysdatev. ResultCode: {0}, CountTotal: {1}, CountTotalNo: {2},", transferResult.ResultCode, countTotal, countTotalNo);
                    }
                }
                catch (Exception exc)
                {
                    if (DmsMasterDataTransferUnhandledExceptionHandler.IsDmsException(exc))
                    {
                        ProtocolMasterDataTransferManager.ProtcolAndResultWarning(OpCodes.CaseFileMasterDataTransferManagerModule.SetCaseFileSyncDate, Namespace.TraceCategory, transferResult, null, "Torderel_PeldeRel_AppComponents_MasterDataTransfer_Transfer_CaseFile_SetCaseFileSyncDate_Error", exc, false);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// The lookup key is the case file reference Number. TransferCaseFileReferenceData copies
        /// that field, so an inserted file is found by the same key on the next run.
        /// </summary>
        private ICaseFile GetCaseFileByNumber(string number)
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.CaseFileMasterDataTransferManagerModule.GetCaseFileByNumberWithGuids, null, Namespace.TraceCategory, this))
            {
                return CaseFilePersistenceService.GetCaseFileByNumber(number);
            }
        }

        /// <summary>
        /// Marks the target as modified by the transfer user with index state 0, then copies the
        /// reference fields.
        /// </summary>
        private void SetRelevantDataToCaseFileReference(ICaseFileReference target, ICaseFileReference source)
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.CaseFileMasterDataTransferManagerModule.SetRelevantDataToCaseFileReference, null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(target, "target");
                Guard.ArgumentNotNull(source, "source");
                target.SysModifyUser = "transfer";
                target.SysIndexState = 0;
                TransferCaseFileReferenceData(target, source);
            }
        }

        /// <summary>
        /// Copies every transferred field from the incoming case file to the stored one, writing
        /// the reference fields into the target's existing CaseFileReference object. The GUID is
        /// also taken from the incoming file, so a stored file matched by number receives the
        /// provider's GUID. Company, branch, client and order are the objects resolved by
        /// SetActualReferencedDataAndDefaults.
        /// </summary>
        private void SetRelevantData(ICaseFile target, ICaseFile source)
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.CaseFileMasterDataTransferManagerModule.SetRelevantData, null, Namespace.TraceCategory, this))
            {
                Guard.ArgumentNotNull(target, "target");
                Guard.ArgumentNotNull(source, "source");
                target.SysModifyUser = "transfer";
                target.SysIndexState = 0;
                TransferCaseFileReferenceData(target.CaseFileReference, source.CaseFileReference);
                target.CastOff = source.CastOff;
                target.Guid = source.Guid;
                target.ProjectNumber = source.ProjectNumber;
                target.Order = source.Order;
                target.UnitNumber = source.UnitNumber;
                target.UnitName = source.UnitName;
                target.AccountingClerkGuid = source.AccountingClerkGuid;
                target.AccountingClerkNumber = source.AccountingClerkNumber;
                target.AccountingClerkName = source.AccountingClerkName;
                target.PartnerGuid = source.PartnerGuid;
                target.PartnerNumber = source.PartnerNumber;
                target.Partner = source.Partner;
                target.Company = source.Company;
                target.Branch = source.Branch;
                target.Client = source.Client;
            }
        }

        /// <summary>
        /// The fields copied here include Number and NumberReference, which are the lookup keys for
        /// case files and file references, so a stored record keeps the keys it is found by.
        /// </summary>
        private void TransferCaseFileReferenceData(ICaseFileReference target, ICaseFileReference source)
        {
            target.CompanyLocation = source.CompanyLocation;
            target.CurrentNumber = source.CurrentNumber;
            target.Location = source.Location;
            target.NumberReference = source.NumberReference;
            target.Reference = source.Reference;
            target.RegisterNumber = source.RegisterNumber;
            target.Rubrum = source.Rubrum;
            target.Year = source.Year;
            target.Number = source.Number;
        }
        #endregion

        #region load configuration values

        /// <summary>
        /// XML batch mode is on when the TransCaseFileXml property is 1, which is also its default;
        /// any other value selects per-file saving. Read errors are recorded and system exceptions
        /// are rethrown. Others are wrapped in DmsAppComponentsBusinessException, which ends the
        /// whole transfer in ExecuteMasterDataTransfer's handler.
        /// </summary>
        private bool TransferCaseFileAsXml()
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.TransferCaseFileAsXml, null, Namespace.TraceCategory, this))
            {
                try
                {
                    bool transfCaseFilexml = (PropertyPersistenceService.GetProperty("TransCaseFileXml", 1, true) == 1);
                    scope.SetScopeReturnValue(transfCaseFilexml);
                    return transfCaseFilexml;
                }
                catch (Exception exc)
                {
                    DmsRecorder.RecordError(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.TransferCaseFileAsXml, Namespace.TraceCategory, exc);
                    if (DmsExceptionHelper.IsSystemException(exc))
                    {
                        throw;
                    }
                    throw new DmsAppComponentsBusinessException("Value 'TransCaseFileXml' could not be read from table 'u_dms_eigenschaften'!", exc);
                }
            }
        }
        /// <summary>
        /// Number of case files per XML batch, taken from the CaseFilePackSizeXml property with a
        /// default of 10000. It is read once per TransferCaseFiles call in XML mode.
        /// </summary>
        private int PackageSizeXml()
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.PackageSizeXml, null, Namespace.TraceCategory, this))
            {
                try
                {
                    int packageSizeXml = PropertyPersistenceService.GetProperty("CaseFilePackSizeXml", 10000, true);
                    scope.SetScopeReturnValue(packageSizeXml);
                    return packageSizeXml;
                }
                catch (Exception exc)
                {
                    DmsRecorder.RecordError(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.PackageSizeXml, Namespace.TraceCategory, exc);
                    if (DmsExceptionHelper.IsSystemException(exc))
                    {
                        throw;
                    }
                    throw new DmsAppComponentsBusinessException("Value 'CaseFilePackSizeXml' could not be read from table 'u_dms_eigenschaften'!", exc);
                }
            }
        }
        /// <summary>
        /// Package size requested from the data provider readers, taken from the CaseFilePackSize
        /// property with a default of 50000. Each package-based transfer path reads it anew.
        /// </summary>
        private int GetAverageCaseFilePackageSize()
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.GetAverageCaseFilePackageSize, null, Namespace.TraceCategory, this))
            {
                try
                {
                    int packageSize = PropertyPersistenceService.GetProperty("CaseFilePackSize", 50000, true);
                    scope.SetScopeReturnValue(packageSize);
                    return packageSize;
                }
                catch (Exception exc)
                {
                    DmsRecorder.RecordError(Reasons.Flow, OpCodes.CaseFileMasterDataTransferManagerModule.GetAverageCaseFilePackageSize, Namespace.TraceCategory, exc);
                    if (DmsExceptionHelper.IsSystemException(exc))
                    {
                        throw;
                    }
                    throw new DmsAppComponentsBusinessException("Case file package size could not be read from table 'u_dms_eigenschaften'!", exc);
                }
            }
        }
        /// <summary>
        /// Loaded once per instance. The cached value is used both when the clerk cache is
        /// initialized and for every clerk lookup.
        /// </summary>
        private FormatTypeResponsibleEmployeeOrPartner GetFormatTypeResponsibleEmployeeOrPartner()
        {
            if (_formatTypeResponsibleEmployeeOrPartner == null)
            {
                _formatTypeResponsibleEmployeeOrPartner = ConfigurationService.GetFormatTypeResponsibleEmployeeOrPartner();
            }
            return _formatTypeResponsibleEmployeeOrPartner.Value;
        }

        /// <summary>
        /// Loaded from the order persistence service on first use and kept for the lifetime of the
        /// instance, so every defaulted case file in any run gets the same order object.
        /// </summary>
        private IOrder AdvocateDefaultOrder
        {
            get { return _advocateDefaultOrder ?? (_advocateDefaultOrder = OrderPersistenceService.GetAdvocateDefault()); }
        }
        /// <summary>
        /// Loaded from the client persistence service on first use and kept for the lifetime of the
        /// instance, so every defaulted case file shares this client object.
        /// </summary>
        private IClient AdvocateDefaultClient
        {
            get { return _advocateDefaultClient ?? (_advocateDefaultClient = ClientPersistenceService.GetAdvocateDefault()); }
        }
        #endregion

    }
    #endregion
}
