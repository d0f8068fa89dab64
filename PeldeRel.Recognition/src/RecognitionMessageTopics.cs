/*
 * Defines the fixed topic strings that recognition messages are published under, so publishers and
 * subscribers match on the same text. Two topics follow a document in turn: one after the
 * preprocessing pipe, then either a success or an error topic after the analyzer pipe. The other
 * topics report server start-up, from initialization through the data path, data source name,
 * server name and combined settings becoming available, to smartfix having started and its login
 * being done. Every value is the LAN:/torderel/dms/recognition/ prefix followed by a lower-case
 * form of the constant's name.
 */
namespace PeldeRel.Recognition
{
    /// <summary>
    /// The values are const, so referencing assemblies embed the literal text at compile time;
    /// changing one requires rebuilding every publisher and subscriber, or they will use different
    /// topics.
    /// </summary>
    public static class RecognitionMessageTopics
    {
        /// <summary>
        /// Message topic that indicates, that the document finished processing in the recognition preprocesso pipe.
        /// </summary>
        public const string DocumentPreprocessed = "LAN:/torderel/dms/recognition/documentpreprocessed";

        /// <summary>
        /// Message topic that indicates, that the document finished processing in the recognition analyzer pipe. The document is ready for rule expert and smartfix.
        /// </summary>
        public const string DocumentAnalysed = "LAN:/torderel/dms/recognition/documentanalysed";

        /// <summary>
        /// Message topic that indicates, that the document finished processing in the recognition analyzer pipe with errors. You can open smartfix to fill the needed fields manual.
        /// </summary>
        public const string AnalyseErrorOccurred = "LAN:/torderel/dms/recognition/analyseerroroccurred";

        /// <summary>
        /// Message topic that indicates, that the underlaying recognition server has been initialized
        /// </summary>
        public const string InitializationFinished = "LAN:/torderel/dms/recognition/initfinished";

        /// <summary>
        /// Message topic that indicates, that the recognition is initilized with the important data path, data source name and server name.
        /// </summary>
        public const string CcsSetted = "LAN:/torderel/dms/recognition/ccssetted";

        /// <summary>
        /// Message topic that indicates, that the underlaying recognition data source name is ready.
        /// </summary>
        public const string ServerNamePublished = "LAN:/torderel/dms/recognition/servernamepublished";

        /// <summary>
        /// Message topic that indicates, that the underlaying recognition data path is ready.
        /// </summary>
        public const string DatapathSetted = "LAN:/torderel/dms/recognition/datapathsetted";

        /// <summary>
        /// Message topic that indicates, that the underlaying recognition data source name is ready.
        /// </summary>
        public const string DataSourceNameSetted = "LAN:/torderel/dms/recognition/datasourcenamesetted";

        /// <summary>
        /// Message topic that indicates, that the recognition finished with the initialization progress and with checking the database version. So the client is now able to communicate with the recognition.
        /// </summary>
        public const string SmartfixStarted = "LAN:/torderel/dms/recognition/smartfixstarted";

        /// <summary>
        /// Message topic that indicates, that the smartfix login has been finished. So the client is now able to use smartfix for operating.
        /// </summary>
        public const string SmartfixLogIn = "LAN:/torderel/dms/recognition/smartfixlogin";
    }
}
