/*
 * Shows the note dialog ("Microparts.NoteDialogView") in a window of its own, titled as asked, modal where asked; the
 * values it shows and takes back are in the work item's note-dialog state handler (read and written by the dialog's
 * controller, which the work item holds for the view), and how it was closed in State
 * "Microparts.State.DialogResult" (cancel until the dialog says otherwise). Terminating removes the dialog and its
 * window.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.Microparts
{
    using System.ComponentModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.Business.Microparts;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.NoteDialog;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    /// <summary>
    /// Work item for one note dialog. DmsNoteDialogService creates it, fills StateHandler and calls
    /// ShowNoteDialog. Before terminating it, the service reads DialogResult and the resulting
    /// text.
    /// </summary>
    [WorkItem("Torderel.PeldeRel.AppComponents.Microparts.NoteDialogWorkitem")]
    public sealed class DmsNoteDialogWorkItem : DmsBaseMicropartWorkItem
    {
        public const string DialogResultStateKey = "Microparts.State.DialogResult";

        private ISmartPart _noteDialogView;
        private IWorkspace _noteDialogWorkspace;

        /// <summary>
        /// Registered in the work item's services on first access and found there afterwards, so
        /// every access returns the same instance.
        /// </summary>
        public IDmsNoteDialogStateHandler StateHandler
            => Services.Get<IDmsNoteDialogStateHandler>() ?? Services.AddNew<DmsNoteDialogStateHandler, IDmsNoteDialogStateHandler>();

        /// <summary>
        /// Anything in the state other than a NoteDialogResult, including nothing at all, reads as
        /// Cancel.
        /// </summary>
        public NoteDialogResult DialogResult => State[DialogResultStateKey] is NoteDialogResult result ? result : NoteDialogResult.Cancel;

        public void ShowNoteDialog(string title, bool modal)
        {
            using (DmsRecorder.RecordScope(Reasons.Initialization, NoteDialogModule.WorkItemShowNoteDialog, TraceCategory.Microparts, this))
            {
                // Reset before showing, so a dialog closed without setting a result, or a second
                // show, reports Cancel rather than an old result.
                State[DialogResultStateKey] = NoteDialogResult.Cancel;
                // The controller is added only once per work item.
                if (Items.FindByType<Presentation.Microparts.NoteDialog.NoteDialogController>().Count == 0)
                {
                    Items.AddNew<Presentation.Microparts.NoteDialog.NoteDialogController>();
                }

                _noteDialogWorkspace = WorkspaceManager.AddNewWorkspace(
                    "Torderel.Framework.PresentationModel.Workspaces.WindowWorkspace",
                    "Torderel.Framework.PresentationModel.Workspaces.WindowWorkspace", this);
                _noteDialogView = SmartPartManager.AddNewSmartPart("Microparts.NoteDialogView", "Microparts.NoteDialogView", this);
                var view = ToSmartPartControl(_noteDialogView);
                // Starts from the view's own window settings when it supplies them; a null or
                // empty title keeps that title instead of blanking it.
                var layoutInfo = (view as ISmartPartInfoProvider)?.GetSmartPartInfo(typeof(WindowSmartPartInfo)) as WindowSmartPartInfo ?? new WindowSmartPartInfo();
                if (!string.IsNullOrEmpty(title))
                {
                    layoutInfo.Title = title;
                }

                layoutInfo.Modal = modal;
                _noteDialogWorkspace.Show(view, layoutInfo);
            }
        }

        /// <summary>
        /// The view is removed before its workspace, and both references are cleared so a repeated
        /// termination does nothing more; the state handler is left untouched.
        /// </summary>
        protected override void OnTerminating(CancelEventArgs args)
        {
            using (DmsRecorder.RecordScope(Reasons.Initialization, NoteDialogModule.OnTerminating, TraceCategory.Microparts, this))
            {
                if (_noteDialogView != null)
                {
                    SmartPartManager.RemoveSmartPart(_noteDialogView, this);
                    _noteDialogView = null;
                }

                if (_noteDialogWorkspace != null)
                {
                    WorkspaceManager.RemoveWorkspace(_noteDialogWorkspace, this);
                    _noteDialogWorkspace = null;
                }

                base.OnTerminating(args);
            }
        }
    }
}
