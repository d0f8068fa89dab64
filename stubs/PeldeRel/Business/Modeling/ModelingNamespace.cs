// Stand-in for the new DMS's modeling layer (namespace the migration imports).
namespace PeldeRel.Business.Modeling
{
    public static class ModelingNamespace
    {
    }
}
