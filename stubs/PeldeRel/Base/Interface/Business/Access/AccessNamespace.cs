// Stand-in for the new DMS's access layer (namespace the migration imports).
namespace PeldeRel.Base.Interface.Business.Access
{
    public static class AccessNamespace
    {
    }
}
