// Stand-in for the vendor's helper library (namespace 031's migration work item imports).
namespace PeldeRel.HelperLibrary.XmlToTable
{
    public static class XmlToTableNamespace
    {
    }
}
