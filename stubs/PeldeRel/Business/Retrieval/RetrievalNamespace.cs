// Stand-in for the new DMS's retrieval layer (namespace the migration imports).
namespace PeldeRel.Business.Retrieval
{
    public static class RetrievalNamespace
    {
    }
}
