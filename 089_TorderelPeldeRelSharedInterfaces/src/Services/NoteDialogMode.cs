/*
 * How the note dialog stamps the note (the legacy short mode 0 to 3).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public enum NoteDialogMode : short
    {
        NoStamp = 0,
        StampTop = 1,
        StampBottom = 2,
        ReadOnly = 3
    }
}
