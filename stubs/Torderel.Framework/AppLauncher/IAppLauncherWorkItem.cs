// Stand-in for the app launcher's work item contract as a started program sees it: the application info the launcher
// started it with, and the update of this program's entry (process, window, productivity) in the launcher.
namespace Torderel.Framework.AppLauncher
{
    using Torderel.Framework.AppLauncher.Model;

    public interface IAppLauncherWorkItem
    {
        ApplicationInfo ApplicationInfo { get; }

        void UpdateApplicationInfo(ApplicationInfo applicationInfo);
    }
}
