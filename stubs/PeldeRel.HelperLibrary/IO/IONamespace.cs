// Stand-in for the vendor's helper library (namespace 031's migration work item imports).
namespace PeldeRel.HelperLibrary.IO
{
    public static class IONamespace
    {
    }
}
