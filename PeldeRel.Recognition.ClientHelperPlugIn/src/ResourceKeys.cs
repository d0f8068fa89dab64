/*
 * Names the localized string entries, split into error messages and status texts.
 */
namespace PeldeRel.Recognition.ClientHelperPlugIn
{
    public static class ResourceKeys
    {
        #region Constants

        /// <summary>
        /// Each value equals its constant's name and matches a property name and lookup key in the
        /// generated Resources class, so it can be passed to ResourceManager.GetString.
        /// </summary>
        public const string ErrorLoginFailed = "ErrorLoginFailed";

        public const string ErrorServiceBusy = "ErrorServiceBusy";

        public const string ErrorDocumentNotValid = "ErrorDocumentNotValid";

        public const string ErrorNoDatabaseConnection = "ErrorNoDatabaseConnection";

        public const string ErrorInsidersNotAvailable = "ErrorInsidersNotAvailable";

        public const string ErrorServiceNotAvailable = "ErrorServiceNotAvailable";

        public const string ErrorAnalyserMaxSelfCalls = "ErrorAnalyserMaxSelfCalls";

        public const string ErrorPluginLoading = "ErrorPluginLoading";

        public const string ErrorAnalysis = "ErrorAnalysis";

        public const string ErrorAnalyserDataVersion = "ErrorAnalyserDataVersion";

        #endregion

        #region Constants

        /// <summary>
        /// Status texts run from unknown and none through analysis possible and success to waiting
        /// and error.
        /// </summary>
        public const string StateUnknown = "StateUnknown";

        public const string StateNone = "StateNone";

        public const string StateAnalysisPossible = "StateAnalysisPossible";

        public const string StateSuccess = "StateSuccess";

        public const string StateWaiting = "StateWaiting";

        public const string StateError = "StateError";

        #endregion
    }
}
