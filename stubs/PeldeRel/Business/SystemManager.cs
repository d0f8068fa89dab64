// Stand-in for the new DMS: the system settings of the business layer. The active data path is the one set here, else
// the component's (IDataPathManager); the program folder is component K0005100's, another component's is the installed
// environment's.
namespace PeldeRel.Business
{
    using PeldeRel.Data;
    using Torderel.Framework.Environment;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(ISystemManager))]
    public class SystemManager : ISystemManager
    {
        private readonly IDataPathManager dataPathManager;
        private readonly IEnvironmentManager environment;
        private string activeDataPath;

        public SystemManager([ServiceDependency] IDataPathManager dataPathManager, [ServiceDependency] IEnvironmentManager environment)
        {
            this.dataPathManager = dataPathManager;
            this.environment = environment;
        }

        public string ProgPath => this.environment.GetComponent("K0005100")?.ProgPath ?? string.Empty;

        public string ActiveDataPath
        {
            get => this.activeDataPath ?? this.dataPathManager.ActiveDataPath;
            set => this.activeDataPath = value;
        }

        public string GetProgPathForComponentId(string componentId) => this.environment.GetComponent(componentId).ProgPath ?? string.Empty;

        public bool IsInstalled(EnumInstalledComponent component)
        {
            var name = "PeldeRel.Installed." + component;
            return bool.TryParse(System.Configuration.ConfigurationManager.AppSettings[name] ?? System.Environment.GetEnvironmentVariable(name), out var installed) && installed;
        }

        /// <summary>The stand-in's databases are files of the SQL Server stand-in, which keeps them compact: recorded only.</summary>
        public void OptimizeDataPath()
        {
            Torderel.Framework.Diagnostics.Tracer.Information("PeldeRel.Business", (object)("OptimizeDataPath " + this.ActiveDataPath));
        }
    }
}
