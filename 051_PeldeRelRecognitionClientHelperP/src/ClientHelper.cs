/*
 * The client helper that reaches the recognition server: WCF channels to its recognition and
 * diagnostic services, the user, UNC paths and component data paths. The server and the service
 * addresses come from appSettings (or environment variables) of the program, so that the server
 * is a machine the configuration names:
 *   PeldeRel.Recognition.Server                (default: this machine)
 *   PeldeRel.Recognition.RecognitionAddress    ({0} = server; default http://{0}:8733/Recognition/RecognitionServices)
 *   PeldeRel.Recognition.DiagnosticAddress     ({0} = server; default http://{0}:8733/Recognition/DiagnosticServices)
 *   PeldeRel.Recognition.DataPath.<component>  (the data path of a component, e.g. K0005210)
 */
namespace PeldeRel.Recognition.ClientHelperPlugIn
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.ServiceModel;
    using PeldeRel.Recognition.ServiceContracts.Business;
    using PeldeRel.Recognition.ServiceContracts.Interfaces;
    using Torderel.Framework.RemoteServiceModel;

    [RemoteService(typeof(IClientHelper))]
    public class ClientHelper : IClientHelper
    {
        public string GetServerName()
        {
            return Setting("PeldeRel.Recognition.Server") ?? Environment.MachineName;
        }

        public IRecognitionServices GetRecognitionService()
        {
            return GetRecognitionService(GetServerName());
        }

        public IRecognitionServices GetRecognitionService(string serverName)
        {
            return Channel<IRecognitionServices>("PeldeRel.Recognition.RecognitionAddress", "http://{0}:8733/Recognition/RecognitionServices", serverName);
        }

        public IDiagnosticServices GetDiagnosticService()
        {
            return GetDiagnosticService(GetServerName());
        }

        public IDiagnosticServices GetDiagnosticService(string serverName)
        {
            return Channel<IDiagnosticServices>("PeldeRel.Recognition.DiagnosticAddress", "http://{0}:8733/Recognition/DiagnosticServices", serverName);
        }

        /// <summary>
        /// A path on a local drive becomes the administrative share of this machine
        /// ("C:\Daten\DOCTRAY.MDF" -> "\\HOST\C$\Daten\DOCTRAY.MDF"); other paths stay as they are.
        /// </summary>
        public string ConvertToUncPath(string path)
        {
            if (string.IsNullOrEmpty(path) || path.Length < 2 || path[1] != ':' || !char.IsLetter(path[0]))
            {
                return path;
            }

            return @"\\" + Environment.MachineName + @"\" + path[0] + "$" + path.Substring(2);
        }

        public string GetDataPathOfComponent(string componentId)
        {
            var dataPath = Setting("PeldeRel.Recognition.DataPath." + componentId);
            if (string.IsNullOrEmpty(dataPath))
            {
                throw new ConfigurationErrorsException("No data path is configured for the component " + componentId + " (PeldeRel.Recognition.DataPath." + componentId + ").");
            }

            return dataPath;
        }

        public string GetUser()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// The schema version the recognition database must have is not known to this helper yet (the PEA
        /// clients, issue 13, call this); it says so rather than answer.
        /// </summary>
        public bool CheckDbVersion()
        {
            throw new NotSupportedException("The expected schema version of the recognition database is not known to this client helper.");
        }

        public DetailedDocumentState FillDocumentState(string analyzerData, bool isAnalysisPossible)
        {
            DocumentState state;
            if (!string.IsNullOrWhiteSpace(analyzerData))
            {
                state = AnalyserDataManager.DeserializeAnalyserData(analyzerData, false).State;
            }
            else
            {
                state = isAnalysisPossible ? DocumentState.AnalysisPossible : DocumentState.AnalysisNotPossible;
            }

            return new DetailedDocumentState { State = state, StateText = state.ToString() };
        }

        private static T Channel<T>(string addressSetting, string defaultAddress, string serverName)
        {
            var address = string.Format(Setting(addressSetting) ?? defaultAddress, serverName);
            return new ChannelFactory<T>(new BasicHttpBinding(), new EndpointAddress(address)).CreateChannel();
        }

        private static string Setting(string name)
        {
            return ConfigurationManager.AppSettings[name] ?? Environment.GetEnvironmentVariable(name);
        }
    }
}
