/*
 * Resource names for the images and texts shown in the client: analysis-state icons, context-menu
 * entries, OCR tab labels and context information messages. Every constant is a lookup name and
 * must match an entry in the resource dictionaries exactly. Renaming a member is safe, but
 * changing a value breaks the lookup unless the resource entry changes with it.
 */
namespace PeldeRel.Fred.ClientBase
{    
    public static class ResourceKeys
    {
        /// <summary>
        /// Image resource names. A value need not match its member name: Warning looks up
        /// "SI_Warnung" and Uhr looks up "Uhr". Most analysis-state icons end in "_ImageIcon".
        /// </summary>
        public static class Images
        {    

            /// <summary>
            /// Image for Information (blue i in circle)
            /// </summary>
            public const string Information = "SI_Information";

            /// <summary>
            /// Image for warning (yellow exclemation mark in circle)
            /// </summary>
            public const string Warning = "SI_Warnung";

            /// <summary>
            /// Image for waiting clock
            /// </summary>
            public const string Uhr = "Uhr";

            /// <summary>
            /// Dokument ist analysiert 
            /// </summary>
            public const string DocumentAnalyzed = "DocumentAnalyzed_ImageIcon";

            /// <summary>
            /// Datei wartet auf Analyse
            /// </summary>
            public const string DocumentWaitForAnalysis = "DocumentWaitForAnalysis_ImageIcon";

            /// <summary>
            /// Das DOkument kann nicht analysiert werden (sollte gar nicht auftauchen, da 
            /// nicht analysierbare Dateitypen von vorne rein nicht zur Analyse vorgesehen sind)
            /// </summary>
            public const string AnalysisNotPossible = "AnalysisNotPossible_ImageIcon";

            /// <summary>
            /// Das DOkument konnte nicht korrekt analysiert werden
            /// </summary>
            public const string AnalysisErrorOccurred = "AnalysisErrorOccurred_ImageIcon";

            /// <summary>
            /// Das Dokument darf analysiert werden
            /// </summary>
            public const string AnalysisPossible = "AnalysisPossible_ImageIcon";

            /// <summary>
            /// Das Image das im Begrüßungstext der PEA verwendet wird um den Service zu aktivieren
            /// </summary>
            public const string ActivatePea = "ActivatePea_ImageIcon";

            /// <summary>
            /// Image for analyse icon in context menu
            /// </summary>
            public const string ContextMenuAnalyseIcon = "ContextMenuAnalyseIcon_ImageIcon";
        }

        /// <summary>
        /// Text resource names. Most values are the member name plus "_Text", so ActivateFred looks
        /// up "ActivateFred_Text".
        /// </summary>
        public static class Texts
        {

            /// <summary>
            /// Begruessungstext des Fred1 PlugIns
            /// </summary>
            public const string ActivateFred = "ActivateFred_Text";            

            /// <summary>
            /// Text für das Image, wenn gerade analysiert wird
            /// </summary>
            public const string DocumentWaiting = "DocumentWaiting_Text";

            /// <summary>
            /// Text für Object, das OcrErgebnis hat (analysiert wurde)
            /// </summary>
            public const string DocumentOcrCompleted = "DocumentOcrCompleted_Text";

            /// <summary>
            /// Text für Images, die anzeigen, dass eine Datei analysiert werden kann
            /// </summary>
            public const string DocumentAnalysisPossible = "DocumentAnalysisPossible_Text";

            /// <summary>
            /// Text für Images, die anzeigen, dass eine Datei nicht analysiert werden kann
            /// </summary>
            public const string DocumentAnalysisNotPossible = "DocumentAnalysisNotPossible_Text";

            /// <summary>
            /// Text für den Header Tray Liste
            /// </summary>
            public const string TrayContentColumnName = "TrayContentColumnName_Text";

            /// <summary>
            /// Label of the analyse entry in the context menu, shown next to the
            /// ContextMenuAnalyseIcon image.
            /// </summary>
            public const string ContextMenuAnalyse = "ContextMenuAnalyse_Text";

            /// <summary>
            /// Column captions on the OCR tab for the recognised invoice number, amount and date.
            /// </summary>
            public const string OcrTabInvoiceNumber = "OcrTabInvoiceNumber_Text";
            public const string OcrTabInvoiceAmount = "OcrTabInvoiceAmount_Text";
            public const string OcrTabInvoiceDate = "OcrTabInvoiceDate_Text";

            /// <summary>
            /// Unlike its neighbours, this value carries no "_Text" suffix; the lookup uses it
            /// exactly as written.
            /// </summary>
            public const string ErrorOcrRetrieval = "ErrorOcrRetrieval";

            /// <summary>
            /// Context information texts, one for each reason a document shows no result: no
            /// fulltext, no invoice, not analysable, or still waiting.
            /// </summary>
            public const string ContextInformationNoFulltext = "ContextInformationNoFulltext_Text";
            public const string ContextInformationNoInvoice = "ContextInformationNoInvoice_Text";
            public const string ContextInformationNotAnalysable = "ContextInformationNotAnalysable_Text";
            public const string ContextInformationWaiting = "ContextInformationWaiting_Text";
        }
    }
}
