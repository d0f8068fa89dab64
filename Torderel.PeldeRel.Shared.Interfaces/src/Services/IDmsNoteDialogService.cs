/*
 * The note dialog behind TorriRio.CNotiz: the note text, its stamp mode, title, document number, subject and result.
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IDmsNoteDialogService
    {
        string NoteText { get; }
        NoteDialogResult DialogResult { get; }
        bool Init(string note, string dateTimeStamp, NoteDialogMode mode);
        void ShowNotiz(bool showModal);
        void CloseNotiz();
        void SetNotizText(string note);
        void SetTitle(string title);
        void SetDokNr(string documentNumber);
        void SetBetreff(string subject);
    }
}
