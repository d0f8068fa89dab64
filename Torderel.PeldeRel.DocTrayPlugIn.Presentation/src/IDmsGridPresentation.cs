// The document tray plug-in's contract (project's own), written from its implementation (071's DmsGridPresentation) and
// its callers (071's archive-data views): formats the masks' pick-list grids from the attributes of their records.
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
