// Stand-in for the new DMS's access layer: the user-management (Nuko) manager; the migration only has it created.
namespace PeldeRel.Base.Interface.Business.Access
{
    public interface INukoManager
    {
        System.Security.Principal.IPrincipal CurrentPrincipal { get; }

        /// <summary>Whether the current user has the DMS's administrator role.</summary>
        bool IsAdminRole();
    }
}
