// Where the tray plug-in's extended tooltip opens relative to its control (project's own, written from its caller,
// DmsExtendedTooltip: under the control or above it).
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsExtendedTooltip
{
  public enum DmsExtendedTooltipPosition
  {
    Under,
    Above
  }
}
