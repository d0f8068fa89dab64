/*
 * Keys under which the diagnostics tool keeps shared state, such as the service list, server and
 * host names, paths, configuration, queue entries and the analysis result.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class StateKeys
    {
        /// <summary>
        /// The values carry no namespace prefix, so each short string must stay unique among all
        /// keys in the same state store.
        /// </summary>
        public const String WindowsServices = "WindowsServices";
        public const String ServerInDb = "ServerInDb";
        public const String CcsAreEqual = "CcsAreEqual";
        public const String LocalDefinedHost = "LocalDefinedHost";
        public const String LocalDataPath = "LocalDataPath";
        public const String DatabaseFiles = "DatabaseFiles";
        public const String UsePeaDB = "UsePeaDB";
        public const String FswSettings = "FswSettings";
        public const String ConfigDictionary = "ConfigDictionary";
        public const String FswSettingsSaved = "FswSettingsSaved";
        public const String QueueEntries = "QueueEntries";
        public const String AnalyseResult = "AnalyseResult";
        public const String DdaConfigSaved = "DdaConfigSaved";
        public const String CentralConfigurationServer = "CentralConfigurationServer";
        /// <summary>
        /// The stored text is ActiveDdaDatapath with a lower-case p. Only this constant's value is
        /// the key, not the member name.
        /// </summary>
        public const String ActiveDdaDataPath = "ActiveDdaDatapath";
        public const String ActiveDdaCcs = "ActiveDdaCcs";
        public const String ActiveDdaLifetimeStatus = "ActiveDdaLifetimeStatus";
        public const String ExpertLogActivated = "ExpertLogActivated";
    }
}
