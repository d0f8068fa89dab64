/*
 * Holds fully qualified class names of processing steps as static strings that can still be
 * changed at runtime.
 */
namespace PeldeRel.Recognition
{
    public static class DdaSteps
    {
        public static string AnalyseWithInsiders = "PeldeRel.Recognition.Business.Steps.AnalyseWithSmartfixStep";
        public static string AnalyseWithNuance = "PeldeRel.Recognition.Business.Steps.DoOcrWithNuanceStep";
    }
}
