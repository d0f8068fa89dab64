/*
 * The recognition client helper: reaches the recognition server's WCF services (diagnostics, recognition) on the
 * server this machine is set to use, and answers path questions about it. The server's name comes from the setting
 * "PeldeRel.Recognition.Server" (appSettings or environment; default: this machine), its port from
 * "PeldeRel.Recognition.Port" (default 8735); the services listen at http://<server>:<port>/PeldeRel.Recognition/<name>.
 */
namespace PeldeRel.Recognition.ClientHelperPlugIn
{
    using System;
    using System.Configuration;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using PeldeRel.Recognition.ServiceContracts.Business;
    using PeldeRel.Recognition.ServiceContracts.Interfaces;
    using Torderel.Framework.Environment;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    [Service(typeof(IClientHelper))]
    public class ClientHelper : IClientHelper
    {
        private readonly WorkItem workItem;

        [InjectionConstructor]
        public ClientHelper([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public string GetServerName()
        {
            return Setting("PeldeRel.Recognition.Server") ?? "localhost";
        }

        public IRecognitionServices GetRecognitionService()
        {
            return this.GetRecognitionService(this.GetServerName());
        }

        public IRecognitionServices GetRecognitionService(string serverName)
        {
            return CreateChannel<IRecognitionServices>(serverName, "RecognitionServices");
        }

        public IDiagnosticServices GetDiagnosticService()
        {
            return this.GetDiagnosticService(this.GetServerName());
        }

        public IDiagnosticServices GetDiagnosticService(string serverName)
        {
            return CreateChannel<IDiagnosticServices>(serverName, "DiagnosticServices");
        }

        /// <summary>
        /// A local path (C:\DATA\x) as the server's administrative share (\\server\C$\DATA\x); UNC paths and relative
        /// paths stay as they are.
        /// </summary>
        public string ConvertToUncPath(string path)
        {
            if (string.IsNullOrEmpty(path) || path.StartsWith(@"\\", StringComparison.Ordinal) || path.Length < 2 || path[1] != ':')
            {
                return path;
            }

            return $@"\\{this.GetServerName()}\{path[0]}$" + path.Substring(2);
        }

        public string GetDataPathOfComponent(string componentId)
        {
            var component = this.workItem.Services.Get<IEnvironmentManager>()?.GetComponent(componentId);
            return component != null && component.IsSuccessfullyInstalled() ? component.GetActiveDataPath() : null;
        }

        public string GetUser()
        {
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }

        /// <summary>
        /// Whether the PEA database of the active data path has the version the installed component expects: 126's
        /// version check (plug-in key PeldeRel.Pea.DtConfigComponent, loaded with this one); false where it is not loaded.
        /// </summary>
        public bool CheckDbVersion()
        {
            var checkVersionManager = this.workItem.Services.Get<PeldeRel.Pea.DtConfigComponent.ICheckVersionManager>();
            return checkVersionManager != null && checkVersionManager.IsDbVersionOk();
        }

        /// <summary>
        /// The state a tray document shows: without analyser data (or with data of state None) whether it can be
        /// analysed; else the state the analyser data carries, with the text of its error where it failed. Analyser data
        /// that is no valid analyser XML gives null (the callers show their error icon).
        /// </summary>
        public DetailedDocumentState FillDocumentState(string analyzerData, bool isAnalysisPossible)
        {
            var state = DocumentState.None;
            var error = ErrorType.None;
            if (!string.IsNullOrEmpty(analyzerData))
            {
                try
                {
                    var data = AnalyserDataManager.DeserializeAnalyserData(analyzerData);
                    state = data.State;
                    error = data.Error;
                }
                catch (System.Xml.XmlException)
                {
                    return null;
                }
                catch (System.Xml.Schema.XmlSchemaException)
                {
                    return null;
                }
            }

            switch (state)
            {
                case DocumentState.None:
                case DocumentState.AnalysisPossible:
                case DocumentState.AnalysisNotPossible:
                    return isAnalysisPossible
                        ? new DetailedDocumentState { State = DocumentState.AnalysisPossible, StateText = Resources.Resources.StateAnalysisPossible }
                        : new DetailedDocumentState { State = DocumentState.AnalysisNotPossible, StateText = Resources.Resources.StateNone };
                case DocumentState.Waiting:
                case DocumentState.OcrCompleted:
                case DocumentState.InsidersCompleted:
                    return new DetailedDocumentState { State = state, StateText = Resources.Resources.StateWaiting };
                case DocumentState.AnalysisCompleted:
                    return new DetailedDocumentState { State = state, StateText = Resources.Resources.StateSuccess };
                default:
                    var text = Resources.Resources.ResourceManager.GetString("Error" + error, Resources.Resources.Culture);
                    return new DetailedDocumentState { State = state, StateText = text ?? Resources.Resources.StateError };
            }
        }

        private static string Setting(string name)
        {
            return ConfigurationManager.AppSettings[name] ?? Environment.GetEnvironmentVariable(name);
        }

        private static T CreateChannel<T>(string serverName, string serviceName)
        {
            var port = Setting("PeldeRel.Recognition.Port") ?? "8735";
            var address = new EndpointAddress($"http://{serverName}:{port}/PeldeRel.Recognition/{serviceName}");
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, SendTimeout = TimeSpan.FromMinutes(10) };
            // A new connection per call: a channel is never closed by its callers, and Mono's HTTP stack can leave a
            // kept-alive connection waiting.
            var transport = new CustomBinding(binding);
            transport.Elements.Find<HttpTransportBindingElement>().KeepAliveEnabled = false;
            return new ChannelFactory<T>(transport, address).CreateChannel();
        }
    }
}
