// Stand-in for the new DMS's system manager: the active data path is the one set in this process, else the active DATA
// directory of the DMS component K0005100 on this machine (the framework's installed environment).
namespace PeldeRel.Business
{
    using Torderel.Framework.Environment;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(ISystemManager))]
    public class SystemManager : ISystemManager
    {
        private readonly IEnvironmentManager environmentManager;
        private string activeDataPath;

        public SystemManager([ServiceDependency] IEnvironmentManager environmentManager)
        {
            this.environmentManager = environmentManager;
        }

        public string ActiveDataPath
        {
            get => this.activeDataPath ?? this.environmentManager.GetComponent("K0005100").GetActiveDataPath();
            set => this.activeDataPath = value;
        }
    }
}
