// Stand-in for the new DMS's database properties (namespace the migration imports).
namespace PeldeRel.Base.Interface.Data.DatabaseProperties
{
    public static class DatabasePropertiesNamespace
    {
    }
}
