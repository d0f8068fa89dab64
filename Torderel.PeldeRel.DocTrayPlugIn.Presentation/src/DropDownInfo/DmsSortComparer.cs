/*
 * Which comparer sorts a pick-list column; Undefined and Default keep the grid's own. Written from its users.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
    public enum DmsSortComparer
    {
        Undefined,
        Default,
        NumericalStringComparer,
        LawfileNumber,
        NumericCell
    }
}
