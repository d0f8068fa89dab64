/*
 * Names of the keys under which analyser data about the last analysis call and OCR results is
 * stored and read.
 */
namespace PeldeRel.Fred.ClientBase
{ 
    public static class AnalyserDataKeys
    {
        public const string TorderelInfo = "PeldeRel.Fred.TorderelInfo";
        public const string LastAnalyzedCompany = "PeldeRel.Fred.LastAnalysisCall.CompanyNumber";
        public const string OcrSenderInfo = "PeldeRel.Fred.OcrSenderInfo";
    }
}
