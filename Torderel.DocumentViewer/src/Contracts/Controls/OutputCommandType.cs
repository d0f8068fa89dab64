/*
 * The viewer's output commands a host can override: print, e-mail, save as.
 */
namespace Torderel.DocumentViewer.Contracts.Controls
{
    public enum OutputCommandType
    {
        Print,
        EMail,
        SaveAs
    }
}
