namespace Torderel.PeldeRel.DocTrayPlugIn.Business.ClientDataCare
{
    /// <summary>
    /// Class containing necessary information and constants for VGS calling
    /// </summary>
    public static class VgsConstants
    {
        #region Dap

        /// <summary>
        /// Name of the DAP executable process
        /// </summary>
        public const string DapProcess = "Arbeitsplatz";

        #endregion

        #region Program
        /// <summary>
        /// Number of the Document Tray Plugin
        /// </summary>
        public const string DocumentTrayProgrammNumber = "710";
        #endregion

        #region ProcessIds

        /// <summary>
        /// Static class containing process id constants
        /// </summary>
        public static class ProcessIds
        {
            /// <summary>
            /// Process for creating a new client
            /// </summary>
            public const string CreateTaxClient = "899E18B8-9892-493E-A82B-884241A363A3";

            /// <summary>
            /// Process for changing the client of an document
            /// </summary>
            public const string ChangeTaxClientIndividualFirmFreelancer = "921FACB2-2069-4ACC-B86E-ECBCBFD42CFA";

            /// <summary>
            /// Process for changing the client of an document
            /// </summary>
            public const string ChangeTaxClientCompany = "FA42000C-3628-41CF-A30C-6B927C07792D";

            /// <summary>
            /// Process for changing the client of an document
            /// </summary>
            public const string ChangeTaxClientNaturalPerson = "B6D8B423-DE86-4690-A3B6-D5CA82704512";
        }

        #endregion


        #region InstanceParameterKeys


        /// <summary>
        /// Static class containing keys for instance parameters of a workflow
        /// </summary>
        public static class InstanceParameterKeys
        {
            /// <summary>
            /// Key for the documentGuid in a VGS process
            /// </summary>
            public const string DocumentGuid = "#DokGUID#";

            /// <summary>
            /// Key for optional ocr informations in a VGS process
            /// </summary>
            public const string OcrInformation = "#OCRInfo#";
        }

        #endregion
    }
}
