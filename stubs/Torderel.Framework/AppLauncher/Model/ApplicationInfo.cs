// Stand-in for the app launcher's entry of a running program: its id, process, main window, productivity and the start
// parameters the launcher gave it.
namespace Torderel.Framework.AppLauncher.Model
{
    using System;
    using Torderel.Framework.ServiceBus.Contracts;

    public class ApplicationInfo
    {
        public Guid AppID { get; set; }

        public int PID { get; set; }

        public IntPtr Handle { get; set; }

        public InitialProductivity Productivity { get; set; }

        public StartParameters StartParameters { get; set; }
    }
}
