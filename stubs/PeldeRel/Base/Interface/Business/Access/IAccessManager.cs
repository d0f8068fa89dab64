// Stand-in for the new DMS's access manager: whether the current user may use a rights function.
namespace PeldeRel.Base.Interface.Business.Access
{
    using Torderel.Framework.Security;

    public interface IAccessManager
    {
        AuthorizationState FunctionAllowed(EnumNukoFunction function);

        /// <summary>Whether the current user is a DMS administrator.</summary>
        bool IsAdministrator { get; }
    }
}
