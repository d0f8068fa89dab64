/*
 * Sends one scanned document to the recognition service as two step lists that share one database
 * location. AnalyseDocument first builds the tray database path through the client helper. It then
 * builds a sync operation that only sets the waiting state, and an async operation that loads the
 * document, analyses it under category "PE", converts the result and saves it back. The client
 * helper is loaded on first use by activating its plug-in. The recognition and diagnostic services
 * are then taken from the helper once and cached in fields.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using PeldeRel.Pea.Client.Base.InternalInterface;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Globals;
using PeldeRel.Recognition;
using PeldeRel.Recognition.ServiceContracts;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.ServiceModel;
using RecognitionKeyValuePair = PeldeRel.Recognition.ServiceContracts.BusinessObjects.KeyValuePair<string, string>;

#endregion

namespace PeldeRel.Pea.Client.Base.Business
{
    [Service(typeof (IPeaAnalyseManager))]
    public class PeaAnalyseManager : IPeaAnalyseManager
    {
        #region Fields

        /// <summary>
        /// Filled lazily by ClientHelper; the two service fields below are fetched from it and stay
        /// null while no helper is available.
        /// </summary>
        private IClientHelper clientHelper;
        private IRecognitionServices recognitionServices;
        private IDiagnosticServices diagnosticServices;

        private readonly UIWorkItem workItem;
        private readonly IPlugInManager plugInManager;

        /// <summary>
        /// Lower-case extensions with a leading dot, matched against the lower-cased input in
        /// IsDocumentAnalysable.
        /// </summary>
        private readonly List<string> analysableDocumentTypes = new List<string> { ".tif", ".tiff", ".pdf" };

        #endregion Fields

        #region Properties

        private IClientHelper ClientHelper
        {
            get
            {
                // While the lookup keeps returning null, every access loads and activates the
                // plug-in again.
                if (clientHelper != null)
                {
                    return clientHelper;
                }
                // Load, activate, then look up: the helper is read from the work item's services
                // only after the plug-in has been activated.
                this.plugInManager.LoadPlugIn("PeldeRel.Recognition.ClientHelperPlugIn");
                this.plugInManager.ActivatePlugIns();
                this.clientHelper = this.workItem.Services.Get<IClientHelper>(true);
                return this.clientHelper;
            }
        }

        private IRecognitionServices RecognitionServices
        {
            get
            {
                // Stays null when no client helper is available, and AnalyseDocument then returns
                // false without sending anything.
                if ((ClientHelper != null) &&
                    (this.recognitionServices == null))
                {
                    this.recognitionServices = ClientHelper.GetRecognitionService();
                }
                return this.recognitionServices;
            }
        }

        private IDiagnosticServices DiagnosticServices
        {
            get
            {
                if ((ClientHelper != null) &&
                    (this.diagnosticServices == null))
                {
                    this.diagnosticServices = ClientHelper.GetDiagnosticService();
                }

                return this.diagnosticServices;
            }
        }

        #endregion Properties

        [InjectionConstructor]
        public PeaAnalyseManager(
            [ServiceDependency] UIWorkItem workItem,
            [ServiceDependency] IPlugInManager plugInManager)
        {
            this.workItem = workItem;
            this.plugInManager = plugInManager;
        }

        /// <summary>
        /// Returns true only when the service answers DataServiceAccepted; any other state, or a
        /// missing recognition service, gives false. The analysis steps are in the async operation,
        /// so true means the instruction was accepted, not that the analysis has finished.
        /// </summary>
        public bool AnalyseDocument(AnalyseParameter analyseParameter)
        {
            Guard.ArgumentNotNull(analyseParameter, "analyseParameter");
            // Analysis settings
            var dataPathInformation = this.GetDoctrayDataPathInformation(analyseParameter);
            // Both operations get the same DataPathInformation instance, so both address the same
            // tray database.
            var syncOperation = this.GetSyncDdaOperation(dataPathInformation);
            var asyncOperation = this.GetAsyncDdaOperation(dataPathInformation);
            var analyseInstruction = new AnalyseInstruction
            {
                MetaData = analyseParameter.DocumentMetaData,
                SyncOperation = syncOperation,
                AsyncOperation = asyncOperation
            };

            // Analyse document
            return ((RecognitionServices != null) &&
                    (RecognitionServices.AnalyseDocumentAsync(analyseInstruction) ==
                     DocumentAnalyseState.Success));
        }

        public bool IsDocumentAnalysable(string fileExtension)
        {
            // fileExtension must not be null and must include the dot: ".PDF" becomes ".pdf" and
            // is accepted, while "pdf" is rejected.
            return analysableDocumentTypes.Contains(fileExtension.ToLower(CultureInfo.InvariantCulture));
        }

        private List<RecognitionKeyValuePair> GetStackAttributes()
        {
            var stackAttributes = new List<RecognitionKeyValuePair>();
            // Today's date without the time, formatted as day, month and four-digit year joined by
            // literal dots.
            var currentDate = DateTime.Now.Date.ToString("dd.MM.yyyy");
            var currentDateAttribute = new RecognitionKeyValuePair { Key = "CurrentDate", Value = currentDate };
            stackAttributes.Add(currentDateAttribute);

            // Stays empty when no diagnostic service is available, so the attribute is always
            // sent, possibly with an empty value. It carries the raw stored number, which
            // PeaConfigureManager writes in days.
            var timeSpan = string.Empty;
            if (DiagnosticServices != null)
            {
                timeSpan = DiagnosticServices.GetConfigDictionaryValue(ConfigDictionaryKey.TimeSpan);
            }
            var timeSpanAttribute = new RecognitionKeyValuePair { Key = "TimeSpan", Value = timeSpan };
            stackAttributes.Add(timeSpanAttribute);

            return stackAttributes;
        }

        private DdaOperation GetAsyncDdaOperation(DataPathInformation dataPathInformation)
        {
            var ddaOperation = new DdaOperation();
            // Input and Database connection path is reused in doctray sync and async operation
            var insidersInput = new InsidersInput { RecognitionCategory = "PE", StackAttributes = this.GetStackAttributes() };
            ddaOperation.RepositoryContent.Add(insidersInput);
            ddaOperation.RepositoryContent.Add(dataPathInformation);
            // The steps are added in this order: load from the tray database, analyse, convert the
            // result, and save it back to the same database.
            ddaOperation.StepNamesToExecute.Add(PeaSteps.LoadDocumentFromDoctrayDb);
            ddaOperation.StepNamesToExecute.Add(DdaSteps.AnalyseWithInsiders);
            ddaOperation.StepNamesToExecute.Add(PeaSteps.ConvertDdaResultToDoctrayResult);
            ddaOperation.StepNamesToExecute.Add(PeaSteps.SaveDoctrayResultToDoctrayDb);

            return ddaOperation;
        }

        private DdaOperation GetSyncDdaOperation(DataPathInformation dataPathInformation)
        {
            var ddaOperation = new DdaOperation();
            // Input and Database connection path is reused in doctray sync and async operation
            ddaOperation.RepositoryContent.Add(dataPathInformation);
            // The sync operation carries only this one step; all loading, analysis and saving is
            // in the async operation.
            ddaOperation.StepNamesToExecute.Add(PeaSteps.SetWaitingStateInDoctrayDbStep);

            return ddaOperation;
        }

        private DataPathInformation GetDoctrayDataPathInformation(AnalyseParameter analyseParameter)
        {
            // The database file sits under the data path of the component given by ComponentId.
            // For example, data path X:\Data plus the name tray.db gives X:\Data\tray.db, which is
            // then converted to a UNC path.
            var doctrayDataPath = ClientHelper.GetDataPathOfComponent(analyseParameter.ComponentId);
            doctrayDataPath = Path.Combine(doctrayDataPath, analyseParameter.DataBaseName);
            var dataPathInformation = new DataPathInformation
            {
                ApplicationName = @"TORDEREL Dokumentenanalyse (Client)",
                // zugewiesenes Kennzeichen
                ConnectionKey = @"PeldeRel.Pea.RecognitionPlugIn.Connection",
                // Pfad zur DAD DB
                DatabaseFilename = ClientHelper.ConvertToUncPath(doctrayDataPath),
                // Initialisierungsbenutzer der DAD Db
                User = "D_DOT_PGM"
            };
            return dataPathInformation;
        }
    }
}
