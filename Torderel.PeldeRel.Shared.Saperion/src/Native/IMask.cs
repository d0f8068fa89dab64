/*
 * A native Saperion index mask (input form) and the cursor of its current selection.
 */
namespace Torderel.PeldeRel.Shared.Saperion
{
    public interface IMask : System.IDisposable
    {
        ICursor Cursor { get; }

        string Selected { get; }
    }
}
