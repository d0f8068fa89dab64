// Stand-in for the recognition server's diagnostic service. It keeps the configuration dictionary (the server keeps it
// in its database) in memory, and records each reload request of the matching server or of a matching table as a line
// "ReinitializeMatchingTable <table>" / "ReinitializeMatchingServer" on its output, answering that the reload worked.
// Its active data path and central configuration server are the settings RecognitionServer.DataPath and
// RecognitionServer.CentralConfigurationServer (environment); its lifetime status says the Smartfix engine is missing.
// Calls for the analysis queue, tracing and the Smartfix engine, which this machine has none of, are refused.
namespace RecognitionServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.ServiceModel;
    using PeldeRel.Recognition;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class DiagnosticServices : IDiagnosticServices
    {
        private readonly Dictionary<ConfigDictionaryKey, string> configDictionary = new Dictionary<ConfigDictionaryKey, string>();

        private readonly TextWriter record;

        public DiagnosticServices(TextWriter record)
        {
            this.record = record;
        }

        public string GetConfigDictionaryValue(ConfigDictionaryKey key)
        {
            return this.configDictionary.TryGetValue(key, out var value) ? value : null;
        }

        public bool SetConfigDictionaryValue(ConfigDictionaryKey key, string value)
        {
            this.configDictionary[key] = value;
            this.Record($"SetConfigDictionaryValue {key} {value}");
            return true;
        }

        public bool DeleteConfigDictionaryEntry(ConfigDictionaryKey key)
        {
            this.Record($"DeleteConfigDictionaryEntry {key}");
            return this.configDictionary.Remove(key);
        }

        public bool ReinitializeMatchingServer()
        {
            this.Record("ReinitializeMatchingServer");
            return true;
        }

        public bool ReinitializeMatchingTable(string table)
        {
            this.Record("ReinitializeMatchingTable " + table);
            return true;
        }

        public void ReinitializeMatchingTableAsync(string table)
        {
            this.Record("ReinitializeMatchingTable " + table);
        }

        public IList<string> ReinitializeSmartfixAsync() => throw Refused();

        public IList<string> ReinitializeSmartfixWithExpertLogAsync() => throw Refused();

        /// <summary>The server runs, without a Smartfix engine (there is none on this machine).</summary>
        public LifetimeStatus GetLifetimeStatus() => LifetimeStatus.SmartfixError;

        /// <summary>The data path the server is started for: setting RecognitionServer.DataPath (environment).</summary>
        public string GetActiveDataPath() => Environment.GetEnvironmentVariable("RecognitionServer.DataPath");

        /// <summary>The central configuration server the server uses: setting RecognitionServer.CentralConfigurationServer.</summary>
        public string GetActiveCentralConfigurationServer() => Environment.GetEnvironmentVariable("RecognitionServer.CentralConfigurationServer");

        public bool SetTracing(int traceLevel, bool includeCategories) => throw Refused();

        public bool ResetTracing() => throw Refused();

        public List<QueueEntry> GetQueueEntries(string userId = null, RecognitionStatus status = RecognitionStatus.None, RecognitionProgress progress = RecognitionProgress.None, ErrorType errorType = ErrorType.None) => throw Refused();

        public bool ResetRecognitionStatus(Guid guid) => throw Refused();

        public bool DeleteFromQueue(Guid guid) => throw Refused();

        public List<string> GetCategories() => throw Refused();

        public List<string> GetSubsystems() => throw Refused();

        public bool IsExpertLogActivated() => throw Refused();

        private static FaultException Refused() => new FaultException("The recognition server stand-in has no analysis engine.");

        private void Record(string line)
        {
            lock (this.record)
            {
                this.record.WriteLine(line);
                this.record.Flush();
            }
        }
    }
}
