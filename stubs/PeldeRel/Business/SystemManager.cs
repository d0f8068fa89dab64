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
    }
}
