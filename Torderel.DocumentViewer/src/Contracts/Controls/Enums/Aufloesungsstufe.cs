/*
 * Resolution level the pages are rendered at: chosen from the settings (Automatisch) or coarse, medium, fine.
 */
namespace Torderel.DocumentViewer.Contracts.Controls.Enums
{
    public enum Aufloesungsstufe
    {
        Automatisch,
        Grob,
        Mittel,
        Fein
    }
}
