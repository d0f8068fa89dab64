// Stand-in for the new DMS's message ids (namespace the migration imports).
namespace PeldeRel.MessageIds
{
    public static class MessageIdsNamespace
    {
    }
}
