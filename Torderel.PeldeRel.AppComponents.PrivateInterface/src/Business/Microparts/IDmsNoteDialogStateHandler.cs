/*
 * Holds what the note dialog shows and gives back: its mode, the stamp put before a changed note, the document's
 * number and subject, the note as given and the note as the user left it; Reset drops them.
 */
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts
{
    public interface IDmsNoteDialogStateHandler
    {
        NoteDialogMode Mode { get; set; }

        string ModifyStamp { get; set; }

        string Number { get; set; }

        string Subject { get; set; }

        string OriginalNoteText { get; set; }

        string ResultingNoteText { get; set; }

        void Reset();
    }
}
