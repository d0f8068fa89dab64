/*
 * Base for the bulk data transfer work item trace codes: it fixes their component and numbers the
 * component's modules, from business managers through work items, services and UI controllers and
 * views.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;

public class MasterDataTransferComponent : DmsApplication
{
        /// <summary>
        /// Hides the inherited COMPONENT, so Create in derived classes such as ProgramModule uses
        /// BulkDataTransferWorkItemComponent.
        /// </summary>
        protected new const Component COMPONENT = Component.BulkDataTransferWorkItemComponent;

        /// <summary>
        /// Each value is cast to int and becomes the module part of every OPCode built from it, so
        /// changing a value changes the codes already emitted for that module. Values run from 0 to
        /// 46 without gaps or repeats, so a new module would take 47.
        /// </summary>
        protected enum Module
        {
            None = 0,
            Program = 1,

            // Business
            BusinessGuidAssignManager = 2,
            BusinesMasterDataTransferManager = 3,
            BusinessCompanyAndStructureMasterDataTransferManager = 4,
            BusinessClientMasterDataTransferManager = 5,
            BusinessOrderMasterDataTransferManager = 6,
            BusinessInboundOutboundAddressorRecipientsMasterDataTransferManager = 7,
            BusinessInboundTypeMasterDataTransferManager = 8,
            BusinessOutboundTypeMasterDataTransferManager = 9,
            BusinessInboundDocumentTypeMasterDataTransferManager = 10,
            BusinessOutboundDocumentTypeMasterDataTransferManager = 11,
            BusinessAddressorRecipientsMasterDataTransferManager = 12,
            BusinessLawyerMasterDataTransferManager = 13,
            BusinessCaseFileMasterDataTransferManager = 14,
            BusinessUnitMasterDataTransferManager = 15,
            BusinessMasterDataTransferCacheManager = 16,
            BusinessMasterDataTransferEnvironmentService = 17,
            BusinessProtocolMasterDataTransferManager = 18,

            // WorkItem
            ContentWorkItem = 19,
            MainActionContext = 20,
            MainWorkItem = 21,
            MasterDataTransferWizardWorkItem = 22,
            CommandLineHelpWorkItem = 23,
            MasterDataTransferOrchestratorWorkItem = 24,

            // Service
            CommandLineParameters = 25,
            CommandLineManager = 26,
            DdmaMasterDataTransferService = 27,
            MasterDataTransferBrowsingService = 28,
            RichClientMasterDataTransferService = 29,
            DocTrayMasterDataTransferService = 30,


            // UI OPCodes
            StartPageController = 31,
            StartPageView = 32,
            WizardStartPageController = 33,
            WizardStartPageView = 34,
            WizardFilterCriteriaController = 35,
            WizardFilterCriteriaView = 36,
            WizardSummaryController = 37,
            WizardSummaryView = 38,
            WizardMasterDataSelectionController = 39,
            WizardMasterDataSelectionView = 40,
            CommandLineHelpController = 41,
            CommandLineHelpView = 42,
            WizardResultController = 43,
            WizardResultView = 44,

            /// <summary>
            /// These two come after the UI group by number, although the first is a service and the
            /// second a business helper; the grouping comments do not limit which numbers a kind
            /// may use.
            /// </summary>
            DownstreamArchivingMasterDataTransferService = 45,
            BusinessMasterDataTransferHelper = 46,

            // The names the presentation's op-code modules use.
            START_PAGE_CONTROLLER = StartPageController,
            START_PAGE_VIEW = StartPageView,
            COMMAND_LINE_HELP_CONTROLLER = CommandLineHelpController,
            COMMAND_LINE_HELP_VIEW = CommandLineHelpView,
            WIZARD_MASTER_DATA_SELECTION_CONTROLLER = WizardMasterDataSelectionController
        }
    }
