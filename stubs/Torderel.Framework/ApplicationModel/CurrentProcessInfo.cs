// Stand-in for the vendor framework's current-process information.
namespace Torderel.Framework.ApplicationModel
{
    public static class CurrentProcessInfo
    {
        public static System.Diagnostics.Process Process => System.Diagnostics.Process.GetCurrentProcess();

        public static int Id => Process.Id;

        public static int SessionId => Process.SessionId;
    }
}
