namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Schritte die beim PEA-Lauf ausgeführt werden
    /// </summary>
    public static class PeaSteps
    {
        /// <summary>
        /// Schritt Plugin ändert den Datenbankstatus
        /// </summary>
        public static string SetWaitingStateInDoctrayDbStep = "PeldeRel.Pea.RecognitionPlugIn.Business.Steps.SetWaitingStateInDoctrayDbStep";

        /// <summary>
        /// Schritt PEA lädt Dokument
        /// </summary>
        public static string LoadDocumentFromDoctrayDb = "PeldeRel.Pea.RecognitionPlugIn.Business.Steps.LoadDocumentFromDoctrayDbStep";

        /// <summary>
        /// Schritt Ergebnis der DDA-Extraktion wird gemapped
        /// </summary>
        public static string ConvertDdaResultToDoctrayResult = "PeldeRel.Pea.RecognitionPlugIn.Business.Steps.ConvertDdaResultToDoctrayResultStep";

        /// <summary>
        /// Schritt DoctrayResult wird gespeichert
        /// </summary>
        public static string SaveDoctrayResultToDoctrayDb = "PeldeRel.Pea.RecognitionPlugIn.Business.Steps.SaveDoctrayResultToDoctrayDbStep";

        /// <summary>
        /// Schritt OCR-Plug-In ändert den Datenbankstatus
        /// </summary>
        public static string SaveOcrResultToDoctrayDb = "PeldeRel.Pea.RecognitionPlugIn.Business.Steps.SaveOcrResultToDoctrayDbStep";
    }
}
