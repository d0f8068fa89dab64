// Stand-in for the new DMS's security handling (namespace the migration imports).
namespace PeldeRel.SecurityHandling
{
    public static class SecurityHandlingNamespace
    {
    }
}
