/*
 * Display optimisation level the viewer offers (none, light, strong) and the plain colour view.
 */
namespace Torderel.DocumentViewer.Contracts.Controls.Enums
{
    public enum AnzeigeOptimierung
    {
        Farbe,
        Keine,
        Leicht,
        Stark
    }
}
