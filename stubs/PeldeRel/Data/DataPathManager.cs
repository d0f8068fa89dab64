// Stand-in for the new DMS: the component's active data path, the DATA folder of component K0005100 (the framework's
// installed components), kept until it is reset.
namespace PeldeRel.Data
{
    using Torderel.Framework.Environment;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IDataPathManager))]
    public class DataPathManager : IDataPathManager
    {
        private readonly IEnvironmentManager environment;
        private string activeDataPath;

        public DataPathManager([ServiceDependency] IEnvironmentManager environment)
        {
            this.environment = environment;
        }

        public string ActiveDataPath => this.activeDataPath ?? (this.activeDataPath = this.environment.GetComponent("K0005100")?.GetActiveDataPath("DATA") ?? string.Empty);

        public void ResetComponentActiveDataPath() => this.activeDataPath = null;
    }
}
