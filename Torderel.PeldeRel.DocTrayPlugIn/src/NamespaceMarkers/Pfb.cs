// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Pfb, which 117's MonthOfAssessment imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Pfb
{
    internal static class NamespaceMarker
    {
    }
}
