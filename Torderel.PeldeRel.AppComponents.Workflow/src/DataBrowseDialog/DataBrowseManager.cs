/*
 * Starts the browse dialog of a search context (IDataBrowseManager, as the DQ tool plug-ins call it): it gets the
 * context's browse work item by its registered name (DataBrowseDialogConstants.WorkitemKeys) below the root, runs it,
 * lets it show its modal dialog with the caller's context (the picked record comes back in ResultDto/ResultDtoType),
 * and terminates it when the dialog has closed.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.DataBrowseDialog
{
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
    using Torderel.PeldeRel.AppComponents.PrivateInterface;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DataBrowseDialog;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DataBrowseDialog;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    /// <summary>
    /// Registered under IDataBrowseManager, so callers reach this class through that interface; the
    /// work item is injected by the framework as a service dependency.
    /// </summary>
    [Service(typeof(IDataBrowseManager))]
    public sealed class DataBrowseManager : IDataBrowseManager
    {
        /// <summary>
        /// The injected work item. Its services supply the work-item manager, and its RootWorkItem
        /// is the parent under which the browse work items are looked up.
        /// </summary>
        private readonly WorkItem workItem;

        public DataBrowseManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// The context is passed by ref so the browse work item can hand back the picked record. A
        /// null context passes the recorder's null-conditional call and first fails at the key
        /// lookup below.
        /// </summary>
        public void StartBrowsing(ref BrowseDialogContextInfo browseDialogContextInfo)
        {
            using (DmsRecorder.RecordScope(Reasons.StartUp, DataBrowseModule.StartBrowsing, browseDialogContextInfo?.SearchContext.ToString()))
            {
                // A context without a browse dialog throws ArgumentOutOfRangeException here,
                // before any work item is fetched.
                var key = WorkItemKey(browseDialogContextInfo.SearchContext);
                WorkItem browseWorkItem;
                using (DmsRecorder.RecordScope(Reasons.StartUp, DataBrowseModule.GetWorkItemStartUp, key))
                {
                    // The manager's result is cast to WorkItem. A null result gets through the
                    // cast and is stopped by the check below; an object that is not a WorkItem
                    // throws InvalidCastException here.
                    browseWorkItem = (WorkItem)this.workItem.Services.Get<IWorkItemManager>(true).GetWorkItem(this.workItem.RootWorkItem, key);
                }

                // The work item must also implement IDataBrowseWorkitem. If it does not, the
                // exception names the key, and the work item is neither run nor terminated.
                var dataBrowseWorkitem = browseWorkItem as IDataBrowseWorkitem
                    ?? throw new DmsAppComponentsWorkflowException("The work item " + key + " is no browse dialog.");
                try
                {
                    // The work item is run before it shows its dialog. The finally block
                    // terminates it in every case, including when Run or the dialog call throws.
                    browseWorkItem.Run();
                    dataBrowseWorkitem.ShowDataBrowseDialog(ref browseDialogContextInfo);
                }
                finally
                {
                    using (DmsRecorder.RecordScope(Reasons.StartUp, DataBrowseModule.ShutDown, key))
                    {
                        // Termination is recorded in its own ShutDown scope, nested inside the
                        // StartBrowsing scope.
                        browseWorkItem.Terminate();
                    }
                }
            }
        }

        /// <summary>
        /// Maps each of the twelve handled search contexts to the registered key of its browse work
        /// item; for example, AllowedContexts.Order gives OrderBrowseWorkitem.
        /// </summary>
        private static string WorkItemKey(AllowedContexts context)
        {
            switch (context)
            {
                case AllowedContexts.Client: return DataBrowseDialogConstants.WorkitemKeys.ClientBrowseWorkitem;
                case AllowedContexts.Order: return DataBrowseDialogConstants.WorkitemKeys.OrderBrowseWorkitem;
                case AllowedContexts.Casefile: return DataBrowseDialogConstants.WorkitemKeys.CasefileBrowseWorkitem;
                case AllowedContexts.DebCred: return DataBrowseDialogConstants.WorkitemKeys.DebCredBrowseWorkitem;
                case AllowedContexts.CompanyNominalAccount: return DataBrowseDialogConstants.WorkitemKeys.CompanyNominalAccountWorkitem;
                case AllowedContexts.CompanyCostUnit: return DataBrowseDialogConstants.WorkitemKeys.CompanyCostUnitWorkitem;
                case AllowedContexts.CompanyCostCentre: return DataBrowseDialogConstants.WorkitemKeys.CompanyCostCentreWorkitem;
                case AllowedContexts.Employee: return DataBrowseDialogConstants.WorkitemKeys.EmployeeBrowseWorkitem;
                case AllowedContexts.Person: return DataBrowseDialogConstants.WorkitemKeys.PersonBrowseWorkitem;
                case AllowedContexts.Seminar: return DataBrowseDialogConstants.WorkitemKeys.SeminarBrowseWorkitem;
                case AllowedContexts.FileNumber: return DataBrowseDialogConstants.WorkitemKeys.FileNumberBrowseWorkitem;
                case AllowedContexts.Event: return DataBrowseDialogConstants.WorkitemKeys.EventBrowseWorkitem;
                // Any other value, such as an undefined number cast to AllowedContexts, ends up
                // here.
                default: throw new System.ArgumentOutOfRangeException(nameof(context), context, "No browse dialog for this context.");
            }
        }
    }
}
