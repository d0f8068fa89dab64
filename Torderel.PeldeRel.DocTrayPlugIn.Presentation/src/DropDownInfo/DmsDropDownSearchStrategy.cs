/*
 * How text typed into a pick-list column finds a row (DmsGridPresentation.SetSearchStrategy). Written from its users.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
    public enum DmsDropDownSearchStrategy
    {
        StartsWith,
        Contains,
        ContainsAlphanumeric,
        Identical,
        ByContent
    }
}
