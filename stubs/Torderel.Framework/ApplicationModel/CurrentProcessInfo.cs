// Stand-in for the vendor framework's ApplicationModel.CurrentProcessInfo: facts about the running process.
using System.Diagnostics;

namespace Torderel.Framework.ApplicationModel
{
    public static class CurrentProcessInfo
    {
        public static int Id
        {
            get
            {
                using (var process = Process.GetCurrentProcess())
                {
                    return process.Id;
                }
            }
        }

        public static Process Process => Process.GetCurrentProcess();

        public static int SessionId => Process.SessionId;
    }
}
