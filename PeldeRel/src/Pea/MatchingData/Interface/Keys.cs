/*
 * Holds the string constants shared across the component: database and component identifiers, the
 * event key for output, the text forms of an ignore flag, and performance counter keys built from
 * one common prefix.
 */
namespace PeldeRel.Pea.MatchingData.Interface
{
    public static class DatabaseKeys
    {
        #region Constants

        public const string ComponentKey = "K0008031";

        public const string DatabaseFilename = "PEA.mdf";

        public const string DatabaseUser = "smartfix";

        public const string DataCategory = "DATA";

        #endregion Constants
    }

    public static class EventKeys
    {
        #region Constants

        public const string WriteOutput = "WriteOutput";

        #endregion Constants
    }

    public static class IgnoreValue
    {
        #region Constants

        public const string True = "True";

        public const string False = "False";

        #endregion Constants
    }

    public static class PerfAnalyzerKeys
    {
        #region Constants

        /// <summary>
        /// Each public key appends a suffix to this private prefix, so NumberOfClients500 becomes
        /// "Client.MatchingData.NumberOfClients.500"; the suffixes rise from 500 to 50000, and More
        /// follows the largest.
        /// </summary>
        private const string Prefix = "Client.MatchingData.NumberOfClients.";

        public const string NumberOfClients500 = Prefix + "500";

        public const string NumberOfClients1000 = Prefix + "1000";

        public const string NumberOfClients5000 = Prefix + "5000";

        public const string NumberOfClients10000 = Prefix + "10000";

        public const string NumberOfClients20000 = Prefix + "20000";

        public const string NumberOfClients50000 = Prefix + "50000";

        public const string NumberOfClientsMore = Prefix + "More";

        #endregion Constants
    }
}
