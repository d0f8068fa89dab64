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

        /// <summary>No caller in the build yet (053 and 122 call it); their issues bring it in.</summary>
        public DetailedDocumentState FillDocumentState(string analyzerData, bool isAnalysisPossible)
        {
            throw new NotSupportedException("FillDocumentState has no implementation yet.");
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
            return new ChannelFactory<T>(binding, address).CreateChannel();
        }
    }
}
