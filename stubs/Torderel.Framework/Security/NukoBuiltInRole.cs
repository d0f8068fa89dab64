// Stand-in for the vendor framework's built-in user roles of its user security ("Nuko").
namespace Torderel.Framework.Security
{
    public enum NukoBuiltInRole
    {
        None = 0,
        User = 1,
        Manager = 2,
        EnvironmentManager = 3,
        Administrator = 4,
        Admin = Administrator,
        SuperAdministrator = 5
    }
}
