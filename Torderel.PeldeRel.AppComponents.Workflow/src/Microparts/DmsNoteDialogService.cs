/*
 * The note dialog service behind TorriRio.CNotiz: Init takes the note, the stamp put before it once the user changes
 * it, and the mode; SetNotizText, SetTitle, SetDokNr and SetBetreff set the rest; ShowNotiz shows the note dialog in a
 * note-dialog work item of its own (modal where asked); NoteText is the note as the user left it after an OK, else the
 * note given; DialogResult how the dialog was closed; CloseNotiz ends the work item.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.Microparts
{
    using Torderel.Framework.PresentationModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.NoteDialog;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    [DmsService(typeof(IDmsNoteDialogService))]
    public sealed class DmsNoteDialogService : IDmsNoteDialogService
    {
        private string _note;
        private string _stamp;
        private NoteDialogMode _mode;
        private string _title;
        private string _number;
        private string _subject;
        private DmsNoteDialogWorkItem _dialogWorkItem;

        public NoteDialogResult DialogResult => _dialogWorkItem?.DialogResult ?? NoteDialogResult.Cancel;

        public string NoteText
            => _dialogWorkItem != null && DialogResult != NoteDialogResult.Cancel ? _dialogWorkItem.StateHandler.ResultingNoteText : _note;

        public bool Init(string note, string dateTimeStamp, NoteDialogMode mode)
        {
            using (DmsRecorder.RecordScope(Reasons.Initialization, NoteDialogModule.ServiceInit, TraceCategory.Microparts, this))
            {
                _note = note;
                _stamp = dateTimeStamp;
                _mode = mode;
                return true;
            }
        }

        public void ShowNotiz(bool showModal)
        {
            using (DmsRecorder.RecordScope(Reasons.MethodCall, NoteDialogModule.ServiceShowNotiz, TraceCategory.Microparts, this))
            {
                CloseNotiz();
                _dialogWorkItem = new UIWorkItem().WorkItems.AddNew<DmsNoteDialogWorkItem>();
                var stateHandler = _dialogWorkItem.StateHandler;
                stateHandler.Mode = _mode;
                stateHandler.ModifyStamp = _stamp;
                stateHandler.Number = _number;
                stateHandler.Subject = _subject;
                stateHandler.OriginalNoteText = _note;
                stateHandler.ResultingNoteText = _note;
                _dialogWorkItem.ShowNoteDialog(_title, showModal);
            }
        }

        public void CloseNotiz()
        {
            if (_dialogWorkItem != null)
            {
                _note = NoteText;
                _dialogWorkItem.Terminate();
                _dialogWorkItem = null;
            }
        }

        public void SetNotizText(string note)
        {
            using (DmsRecorder.RecordScope(Reasons.MethodCall, NoteDialogModule.ServiceSetNotizText, TraceCategory.Microparts, this))
            {
                _note = note;
            }
        }

        public void SetTitle(string title)
        {
            using (DmsRecorder.RecordScope(Reasons.MethodCall, NoteDialogModule.ServiceSetTitle, TraceCategory.Microparts, this))
            {
                _title = title;
            }
        }

        public void SetDokNr(string documentNumber)
        {
            using (DmsRecorder.RecordScope(Reasons.MethodCall, NoteDialogModule.ServiceSetDokNr, TraceCategory.Microparts, this))
            {
                _number = documentNumber;
            }
        }

        public void SetBetreff(string subject)
        {
            using (DmsRecorder.RecordScope(Reasons.MethodCall, NoteDialogModule.ServiceSetBetreff, TraceCategory.Microparts, this))
            {
                _subject = subject;
            }
        }
    }
}
