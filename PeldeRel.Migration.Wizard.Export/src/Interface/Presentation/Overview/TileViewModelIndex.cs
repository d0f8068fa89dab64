/*
 * Indexes zero to three for the four overview tiles.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Presentation.Overview
{
  public enum TileViewModelIndex
  {
    Tile1 = 0,
    Tile2,
    Tile3,
    Tile4,
  }
}
