// The document tray plug-in's contract of the grid presentation service (project's own), written from its implementer
// (071's DmsGridPresentation) and callers (the archive-data views' FormatCombo): formats grids and the drop-down grids
// of grid combo boxes from the attributes of the listed items.
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
    using Torderel.Framework.Windows.Controls;

    public interface IDmsGridPresentation
    {
        void FormatGrid(ExtendedGrid extendedGrid);

        void FormatGridCombo(object extendedGridCombo);

        void SetSearchStrategy(object extendedGridCombo, string columnName, DmsDropDownSearchStrategy searchStrategy);
    }
}
