// Stand-in for the new DMS: the system settings of the business layer. The active data path is the one set here, else
// the component's (IDataPathManager); a component's program folder is the installed environment's.
namespace PeldeRel.Business
{
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(ISystemManager))]
    public class SystemManager : ISystemManager
    {
        private readonly IDataPathManager dataPathManager;
        private readonly Torderel.Framework.Environment.IEnvironmentManager environmentManager;
        private string activeDataPath;

        public SystemManager([ServiceDependency] IDataPathManager dataPathManager, [ServiceDependency] Torderel.Framework.Environment.IEnvironmentManager environmentManager)
        {
            this.dataPathManager = dataPathManager;
            this.environmentManager = environmentManager;
        }

        public string ActiveDataPath
        {
            get => this.activeDataPath ?? this.dataPathManager.ActiveDataPath;
            set => this.activeDataPath = value;
        }

        public string GetProgPathForComponentId(string componentId) => this.environmentManager.GetComponent(componentId).ProgPath ?? string.Empty;
    }
}
