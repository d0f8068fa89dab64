// Stand-in for the vendor framework's environment support: the framework application running in this process (set
// when an application is initialised, cleared when it terminates) and its root work item, so that code hosted in the
// same process can adopt them.
namespace Torderel.Framework.ApplicationModel
{
    public static class EnvironmentSupport
    {
        public static object DflApplication { get; set; }

        public static object WorkItem { get; set; }
    }
}
