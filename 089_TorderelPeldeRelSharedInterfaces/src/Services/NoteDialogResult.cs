/*
 * How the note dialog was closed (the legacy short result code).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public enum NoteDialogResult : short
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }
}
