// Stand-in for the new DMS (namespace 031's migration work item imports).
namespace PeldeRel.Base.Interface.Business.Data
{
    public static class DataNamespace
    {
    }
}
