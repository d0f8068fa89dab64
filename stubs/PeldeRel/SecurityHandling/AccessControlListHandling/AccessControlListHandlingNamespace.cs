// Stand-in for the new DMS's ACL handling (namespace the migration imports).
namespace PeldeRel.SecurityHandling.AccessControlListHandling
{
    public static class AccessControlListHandlingNamespace
    {
    }
}
