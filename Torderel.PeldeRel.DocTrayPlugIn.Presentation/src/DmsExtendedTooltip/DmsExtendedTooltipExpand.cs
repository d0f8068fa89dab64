// Which way the tray plug-in's extended tooltip grows from its control's edge (project's own, written from its caller,
// DmsExtendedTooltip: to the right from the left edge, or to the left from the right edge).
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.DmsExtendedTooltip
{
  public enum DmsExtendedTooltipExpand
  {
    Right,
    Left
  }
}
