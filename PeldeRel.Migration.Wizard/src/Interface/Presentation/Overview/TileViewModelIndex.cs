/*
 * Indexes the four overview tiles: Tile1 is 0 and Tile4 is 3.
 */
namespace PeldeRel.Migration.Wizard.Interface.Presentation.Overview
{
    public enum TileViewModelIndex
    {
        Tile1,
        Tile2,
        Tile3,
        Tile4
    }
}
