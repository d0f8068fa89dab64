/*
 * Registration and lookup keys for OCR plug-ins, used to check whether the OCR engine and invoice
 * data are available and to find the analyser and client plug-ins.
 */
namespace PeldeRel.Fred.ClientBase
{ 
    public static class PlugInKeys
    {
        /// <summary>
        /// Der Schluessel ueber den geprueft werden kann, ob die OCR Engine verfuegbar ist oder nicht.
        /// </summary>
        public const string OcrEngine = "PeldeRel.Ocr.Engine";

        /// <summary>
        /// Der Schluessel ueber den geprueft werden kann, ob Rechnungsdatenmaterial verfuegbar ist oder nicht.
        /// </summary>
        public const string OcrInvoiceData = "PeldeRel.Ocr.InvoiceData.Saperion";

        /// <summary>
        /// Der Schluessel unter dem das Analyser-PlugIn registriert wird
        /// </summary>
        public const string OcrAnalyzer = "PeldeRel.Ocr.AnalyzerPlugIn";

        /// <summary>
        /// Der Schluessel ueber den das Analyse Client PlugIn - PlugIn, welches fuer die Navigation
        /// und Anzeige des SmartContent Tabs in PEA zustaendig ist - referenziert wird
        /// </summary>
        public const string OcrPlugIn = "OcrPlugIn";

        /// <summary>
        /// Key for the OCR table configuration. Like the other dotted keys it sits under
        /// "PeldeRel.Ocr.", whereas OcrPlugIn is a bare name.
        /// </summary>
        public const string OcrTableConfiguration = "PeldeRel.Ocr.TableConfiguration";
    }
}
