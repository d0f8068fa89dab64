// Stand-in for the framework's user management (imported by the migration engine).
namespace Torderel.Framework.UserManagement
{
    public static class UserManagementNamespace
    {
    }
}
