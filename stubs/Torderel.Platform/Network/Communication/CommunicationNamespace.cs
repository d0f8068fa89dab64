// Stand-in for other vendor products (namespace 031's migration work item imports).
namespace Torderel.Network.Communication
{
    public static class CommunicationNamespace
    {
    }
}
