/*
 * Resource lookup keys for the state column caption and for the texts describing a document as
 * analysed, waiting, or with analysis possible or not possible.
 */
namespace PeldeRel.Indi.AutomationExtender.GlobalConstants
{
    public static class ResourceKeys
    {
        public const string StateColumnName = "StateColumnName";
        public const string DocumentAnalysedText = "DocumentAnalysed_Text";
        public const string DocumentWaitingText = "DocumentWaiting_Text";
        public const string DocumentAnalysisPossibleText = "DocumentAnalysisPossible_Text";
        public const string DocumentAnalysisNotPossibleText = "DocumentAnalysisNotPossible_Text";
     
        /// <summary>
        /// Icon keys for the analysed, waiting, error and analysis-not-possible states.
        /// </summary>
        public static class Images
        {
            public const string DocumentAnalyzed = "DocumentAnalyzed_ImageIcon";
            public const string AnalysisNotPossible = "FI_Information_ImageIcon";
            public const string AnalysisErrorOccurred = "AnalysisErrorOccurred_ImageIcon";
            public const string DocumentWaitForAnalysis = "DocumentWaitForAnalysis_ImageIcon";
        }

    }
}
