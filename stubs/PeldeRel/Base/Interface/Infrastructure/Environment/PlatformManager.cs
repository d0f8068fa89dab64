// Stand-in for the new DMS's platform manager: asks the framework's environment manager for the component.
namespace PeldeRel.Base.Interface.Infrastructure.Environment
{
    using Torderel.Framework.Environment;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IPlatformManager))]
    public class PlatformManager : IPlatformManager
    {
        private readonly IEnvironmentManager environment;

        public PlatformManager([ServiceDependency] IEnvironmentManager environment)
        {
            this.environment = environment;
        }

        public bool IsComponentInstalled(string componentId) => this.environment.GetComponent(componentId)?.IsSuccessfullyInstalled() ?? false;

        public bool IsMittelstand => bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["PeldeRel.Platform.IsMittelstand"] ?? System.Environment.GetEnvironmentVariable("PeldeRel.Platform.IsMittelstand"), out var isMittelstand) && isMittelstand;

        public bool IsBo => bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["PeldeRel.Platform.IsBo"] ?? System.Environment.GetEnvironmentVariable("PeldeRel.Platform.IsBo"), out var isBo) && isBo;
    }
}
