// Stand-in for the new DMS's access manager: the current user is an administrator where the user management (Nuko,
// NukoManager: the setting "PeldeRel.Nuko.Admins") says so; an administrator may use every rights function, other
// users none.
namespace PeldeRel.Base.Interface.Business.Access
{
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.Security;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IAccessManager))]
    public class AccessManager : IAccessManager
    {
        private readonly INukoManager nukoManager;

        public AccessManager([ServiceDependency] INukoManager nukoManager)
        {
            this.nukoManager = nukoManager;
        }

        public bool IsAdministrator => this.nukoManager.IsAdminRole();

        public AuthorizationState FunctionAllowed(EnumNukoFunction function) =>
            this.IsAdministrator ? AuthorizationState.Allowed : AuthorizationState.Denied;
    }
}
