/*
 * How the note dialog was closed (the legacy short result of TorriRio.CNotiz.GetResult, as its documentation gives it).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public enum NoteDialogResult : short
    {
        /// <summary>0: cancelled.</summary>
        Cancel = 0,

        /// <summary>1: OK, text taken over.</summary>
        Ok = 1,

        /// <summary>2: OK with document number (text taken over, the number can be asked for).</summary>
        OkWithDocumentNumber = 2,

        /// <summary>The note dialog's OK (the application components' name).</summary>
        DialogConfirmed = Ok,

        /// <summary>The note dialog's cancel (the application components' name).</summary>
        DialogCanceled = Cancel
    }
}
