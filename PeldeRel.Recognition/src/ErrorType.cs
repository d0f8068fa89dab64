/*
 * Error codes numbered from None as 0 through OcrFailed as 13 in declaration order. Unknown is
 * fixed at 99, so inserted members leave its value unchanged.
 */
namespace PeldeRel.Recognition
{
    public enum ErrorType
    {
        None = 0,
        LoginFailed,
        ServiceBusy,
        DocumentNotValid,
        NoDatabaseConnection,
        ValidationFailed,
        RecognitionFailed,
        InsidersNotAvailable,
        ListenerCallFailed,
        PreProcessorCallFailed,
        QueueNotAvailable,
        ServiceNotAvailable,
        AnalyserMaxSelfCalls,
        OcrFailed,
        AnalyseError,
        AnalyseIndiError,
        ValueReturnError,
        // Errors of another version that the Fred tray extender (122) records when the analysis server or its configuration is missing.
        DdaNotAvailable,
        ConfigurationNotAvailable,
        NoError = None,
        Unknown = 99
    }
}
