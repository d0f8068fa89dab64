/*
 * The action context of the master-data transfer wizard (activated by its main work item): the wizard's buttons run
 * Back, Next, Finish and Close through it. Back is there on the summary page; Next on the selection page once a kind of
 * master data is picked; Finish (the transfer) on the summary page; Close always.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer
{
    using Torderel.Framework.ActionModel;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    /// <summary>
    /// Bound to the work item. The ActionStatus methods decide whether a button can be executed,
    /// and the ActionTarget methods run when it is pressed.
    /// </summary>
    [ActionContext("WorkItem")]
    public class MainActionContext
    {
        /// <summary>
        /// Each key links one ActionStatus method and one ActionTarget method to the same wizard
        /// button.
        /// </summary>
        public const string BackActionKey = "Torderel.PeldeRel.AppComponents.MasterDataTransfer.ActionKeys.Back";

        public const string NextActionKey = "Torderel.PeldeRel.AppComponents.MasterDataTransfer.ActionKeys.Next";

        public const string FinishActionKey = "Torderel.PeldeRel.AppComponents.MasterDataTransfer.ActionKeys.Finish";

        public const string CloseActionKey = "Torderel.PeldeRel.AppComponents.MasterDataTransfer.ActionKeys.Close";

        /// <summary>
        /// The wizard's main work item, injected by the object builder. Every status is read from
        /// its CurrentPage and AnythingSelected.
        /// </summary>
        private readonly MainWorkItem workItem;

        [InjectionConstructor]
        public MainActionContext([Dependency] MainWorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// Back can be executed only on the Summary page and always returns to Selection.
        /// </summary>
        [ActionStatus(BackActionKey)]
        public void BackStatus(CommandStatusQueryResult status) => status.Executable = this.workItem.CurrentPage == MainWorkItem.Page.Summary;

        [ActionTarget(BackActionKey)]
        public void Back()
        {
            using (DmsRecorder.RecordScope(Reasons.Event, MainActionContextModule.Back, null, Namespace.TraceCategory, this))
            {
                this.workItem.ShowPage(MainWorkItem.Page.Selection);
            }
        }

        /// <summary>
        /// Both conditions must hold: on the selection page with nothing picked, Next stays
        /// disabled, and on the Summary page it is disabled whatever is selected.
        /// </summary>
        [ActionStatus(NextActionKey)]
        public void NextStatus(CommandStatusQueryResult status) => status.Executable = this.workItem.CurrentPage == MainWorkItem.Page.Selection && this.workItem.AnythingSelected;

        [ActionTarget(NextActionKey)]
        public void Next()
        {
            using (DmsRecorder.RecordScope(Reasons.Event, MainActionContextModule.Next, null, Namespace.TraceCategory, this))
            {
                this.workItem.ShowPage(MainWorkItem.Page.Summary);
            }
        }

        /// <summary>
        /// Finish has the same condition as Back, so the two are always enabled together.
        /// </summary>
        [ActionStatus(FinishActionKey)]
        public void FinishStatus(CommandStatusQueryResult status) => status.Executable = this.workItem.CurrentPage == MainWorkItem.Page.Summary;

        [ActionTarget(FinishActionKey)]
        public void Finish()
        {
            using (DmsRecorder.RecordScope(Reasons.Event, MainActionContextModule.Finish, null, Namespace.TraceCategory, this))
            {
                // Starts the transfer through the work item, inside a recorder scope like the
                // other targets.
                this.workItem.Transfer();
            }
        }

        /// <summary>
        /// Unlike the other three actions, Close has no ActionStatus method in this class.
        /// </summary>
        [ActionTarget(CloseActionKey)]
        public void Close()
        {
            using (DmsRecorder.RecordScope(Reasons.Event, MainActionContextModule.Close, null, Namespace.TraceCategory, this))
            {
                // Closing is delegated entirely to the work item.
                this.workItem.Close();
            }
        }
    }
}
