/*
 * Supplies the dialog's texts, flags and image by reading each string from one resource library
 * and asking the environment service which transfer types are selectable. Resource lookups run
 * again on every property read, but the work item cast, the environment service and the list of
 * combinable arguments are fetched once and kept. CombinableArguments feeds both
 * CombinationExample and CombinationHintVisible, so the example only names arguments whose
 * transfer type is selectable.
 */
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer
{
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Common.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.Windows.Forms;


    public sealed class CommandLineHelpController : Controller
    {
        /// <summary>
        /// Every resource key in this class is resolved against this one library name.
        /// </summary>
        private const string ResourceLibrary = "Torderel.PeldeRel.AppComponents.Resources";

        private IResourceDataManager ResourceDataManager
        {
            // Looked up from the work item's services on each access, not cached like the
            // environment service below.
            get { return WorkItem.Services.Get<IResourceDataManager>(true); }
        }

        private ICommandLineHelpWorkItem workItemHandler;

        public ICommandLineHelpWorkItem WorkItemHandler
        {
            // If the work item does not implement the interface, the result is null and the cast
            // is tried again on the next read.
            get { return workItemHandler ?? (workItemHandler = WorkItem as ICommandLineHelpWorkItem); }
        }

        private IMasterDataTransferEnvironmentService masterDataTransferEnvironmentService;

        private IMasterDataTransferEnvironmentService MasterDataTransferEnvironmentService
        {
            get { return masterDataTransferEnvironmentService ?? (masterDataTransferEnvironmentService = WorkItem.Services.Get<IMasterDataTransferEnvironmentService>(true)); }
        }

        public string ArgumentsHeadline
        {
            get { return ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_CommandLineArgumentsHeadline", ResourceLibrary); }
        }

        public string ClientsArgument
        {
            get { return ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_CommandLineHelpClientsArgument", ResourceLibrary); }
        }

        public bool ClientsSelectable
        {
            get { return (MasterDataTransferEnvironmentService.IsClientTransferSelectable()); }
        }

        public string PfbArgument
        {
            get { return ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_CommandLineHelpPfbArgument", ResourceLibrary); }
        }

        public bool PfbSelectable
        {
            get { return (MasterDataTransferEnvironmentService.IsPfbTransferSelectable()); }
        }

        public string OrdersArgument
        {
            get { return ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_CommandLineHelpOrdersArgument", ResourceLibrary); }
        }

        public bool OrdersSelectable
        {
            get { return (MasterDataTransferEnvironmentService.IsOrderTransferSelectable()); }
        }

        public string ChangedOrdersArgument
        {
            get { return ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_CommandLineHelpChangedOrdersArgument", ResourceLibrary); }
        }

        public string CaseFilesArgument
        {
            get { return ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_CommandLineHelpCaseFilesArgument", ResourceLibrary); }
        }

        public bool CaseFilesSelectable
        {
            get { return (MasterDataTransferEnvironmentService.IsCaseFileTransferSelectable()); }
        }

        public string ChangedCaseFilesArgument
        {
            get { return ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_CommandLineHelpChangedCaseFilesArgument", ResourceLibrary); }
        }

        /// <summary>
        /// Filled on first access and then kept, so the chosen variants stay fixed for the
        /// controller's lifetime.
        /// </summary>
        private List<string> combinableArguments;

        private List<string> CombinableArguments
        {
            get
            {
                if (combinableArguments != null) return combinableArguments;

                combinableArguments = new List<string>();

                // An unselectable transfer type adds nothing, so the list holds zero to four
                // entries in the order of these checks.
                if (ClientsSelectable) combinableArguments.Add(ClientsArgument);
                if (PfbSelectable) combinableArguments.Add(PfbArgument);
                // The parity of the current millisecond picks the plain or the changed argument:
                // 436 gives OrdersArgument, 437 gives ChangedOrdersArgument. The clock is read
                // again on the next line, so orders and case files may get different variants.
                if (OrdersSelectable) combinableArguments.Add((System.DateTime.Now.Millisecond % 2 == 0) ? OrdersArgument : ChangedOrdersArgument);
                if (CaseFilesSelectable) combinableArguments.Add((System.DateTime.Now.Millisecond % 2 == 0) ? CaseFilesArgument : ChangedCaseFilesArgument);

                return combinableArguments;
            }
        }

        public string CombinationHint
        {
            get { return ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_CommandLineHelpCombinationHint", ResourceLibrary); }
        }

        public string CombinationExample
        {
            get
            {
                // A new Random is created on each read, so repeated reads can show different
                // pairs.
                System.Random random = new System.Random();
                // With fewer than two arguments no pair can be drawn, and the hint is hidden.
                if (CombinableArguments.Count < 2) return string.Empty;
                // Next excludes its upper bound, so these first draws take indices 0 to Count - 2;
                // with three entries, i and j both start as 0 or 1.
                int i = random.Next(0, CombinableArguments.Count - 1);
                int j = random.Next(0, CombinableArguments.Count - 1);

                // Redraws j over the full range 0 to Count - 1 until it differs from i, so the
                // example names two different arguments.
                while (i == j)
                    j = random.Next(0, CombinableArguments.Count);

                // The resource text is a format string that takes the two chosen arguments as its
                // placeholders.
                return string.Format(ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_CommandLineHelpCombinationExample", ResourceLibrary), CombinableArguments[i], CombinableArguments[j]);
            }
        }

        public bool CombinationHintVisible
        {
            // A combination needs two distinct arguments, so the hint shows only when at least two
            // transfer types are selectable.
            get { return CombinableArguments.Count > 1; }
        }

        public string Close
        {
            get { return ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_CommandLineHelp_CloseButton", ResourceLibrary); }
        }

        public Image InformationImage
        {
            // Loads the information icon from the resource library and passes it to DpiDrawUtil to
            // get the image.
            get { return DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<System.Drawing.Icon>(ResourceKeys.IconInformation, ResourceLibrary)); }
        }
    }
}
