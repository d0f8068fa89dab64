// Stand-in for the recognition server's diagnostic service. It keeps the configuration dictionary (the server keeps it
// in its database) in memory, and records each reload request of the matching server or of a matching table as a line
// "ReinitializeMatchingTable <table>" / "ReinitializeMatchingServer" on its output, answering that the reload worked.
// Its active data path and central configuration server are the settings RecognitionServer.DataPath and
// RecognitionServer.CentralConfigurationServer (environment); its lifetime status says the Smartfix engine is missing.
// It keeps its trace level (start: setting RecognitionServer.TraceLevel, default 0), whether categories are traced and
// whether the Smartfix expert log is on; a reload of the engine (with or without expert log) switches the log and
// answers that the engine is missing. The trace categories and subsystems are the keys of the sections [Categories]
// and [Subsystems] of product.ini in the data path. The analysis queue is AnalysisQueue's.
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

        private int traceLevel = StartTraceLevel;

        private bool includeCategories;

        private bool expertLog;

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

        public IList<string> ReinitializeSmartfixAsync() => this.ReinitializeSmartfix(false);

        public IList<string> ReinitializeSmartfixWithExpertLogAsync() => this.ReinitializeSmartfix(true);

        /// <summary>The server runs, without a Smartfix engine (there is none on this machine).</summary>
        public LifetimeStatus GetLifetimeStatus() => LifetimeStatus.SmartfixError;

        /// <summary>The data path the server is started for: setting RecognitionServer.DataPath (environment).</summary>
        public string GetActiveDataPath() => Environment.GetEnvironmentVariable("RecognitionServer.DataPath");

        /// <summary>The central configuration server the server uses: setting RecognitionServer.CentralConfigurationServer.</summary>
        public string GetActiveCentralConfigurationServer() => Environment.GetEnvironmentVariable("RecognitionServer.CentralConfigurationServer");

        public bool SetTracing(int traceLevel, bool includeCategories)
        {
            this.traceLevel = traceLevel;
            this.includeCategories = includeCategories;
            this.Record($"SetTracing {traceLevel} {includeCategories}");
            return true;
        }

        public bool ResetTracing() => this.SetTracing(StartTraceLevel, false);

        public List<QueueEntry> GetQueueEntries(string userId = null, RecognitionStatus status = RecognitionStatus.None, RecognitionProgress progress = RecognitionProgress.None, ErrorType errorType = ErrorType.None) =>
            AnalysisQueue.Entries(userId, status, progress, errorType);

        public bool ResetRecognitionStatus(Guid guid)
        {
            this.Record("ResetRecognitionStatus " + guid);
            return AnalysisQueue.Reset(guid);
        }

        public bool DeleteFromQueue(Guid guid)
        {
            this.Record("DeleteFromQueue " + guid);
            return AnalysisQueue.Delete(guid);
        }

        public List<string> GetCategories() => ProductIniSection("Categories");

        public List<string> GetSubsystems() => ProductIniSection("Subsystems");

        public bool IsExpertLogActivated() => this.expertLog;

        private static int StartTraceLevel => int.TryParse(Environment.GetEnvironmentVariable("RecognitionServer.TraceLevel"), out var level) ? level : 0;

        /// <summary>The keys of a section of product.ini in the data path (none without the file).</summary>
        private List<string> ProductIniSection(string section)
        {
            var keys = new List<string>();
            var file = Path.Combine(this.GetActiveDataPath() ?? string.Empty, "product.ini");
            var inSection = false;
            foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
            {
                var text = line.Trim();
                if (text.StartsWith("["))
                {
                    inSection = string.Equals(text.Trim('[', ']'), section, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && text.Length > 0 && !text.StartsWith(";"))
                {
                    keys.Add(text.Split('=')[0].Trim());
                }
            }

            return keys;
        }

        private IList<string> ReinitializeSmartfix(bool withExpertLog)
        {
            this.expertLog = withExpertLog;
            this.Record("ReinitializeSmartfix expert log " + withExpertLog);
            return new List<string> { "Smartfix engine not found on " + Environment.MachineName };
        }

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
