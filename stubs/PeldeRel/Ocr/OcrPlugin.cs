// Stand-in for the OCR product's client plug-in (plug-in key "OcrPlugIn", PeldeRel.Ocr, not in the repo): the product's
// activation, which the Fred client asks before it turns its analysis on, answers "not activated" here (as the
// framework's licence provider refuses), and the product's work behind it refuses.
namespace PeldeRel.Ocr
{
    using System;
    using Torderel.Framework.PlugInModel;

    [Service(typeof(IOcrPlugin))]
    public class OcrPlugin : IOcrPlugin
    {
        public bool IsActivated() => false;

        public string GetTorderelInfo(IOcrInvoice invoice, int index) => throw new InvalidOperationException("The OCR plug-in is not activated.");
    }
}
