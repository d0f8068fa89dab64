// Stand-in for the new DMS: the system settings of the business layer. The active data path is the one set here, else
// the component's (IDataPathManager).
namespace PeldeRel.Business
{
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(ISystemManager))]
    public class SystemManager : ISystemManager
    {
        private readonly IDataPathManager dataPathManager;
        private string activeDataPath;

        public SystemManager([ServiceDependency] IDataPathManager dataPathManager)
        {
            this.dataPathManager = dataPathManager;
        }

        public string ActiveDataPath
        {
            get => this.activeDataPath ?? this.dataPathManager.ActiveDataPath;
            set => this.activeDataPath = value;
        }
    }
}
