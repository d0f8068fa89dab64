// Stand-in for the OCR product's interface assembly (PeldeRel.Ocr.Interface), which the Fred index-mask extender (122) references under
// the extern alias OcrInterface: it imports the namespace and uses none of its types, so it holds only this marker.
namespace PeldeRel.Ocr.Interface
{
    internal static class NamespaceMarker
    {
    }
}
