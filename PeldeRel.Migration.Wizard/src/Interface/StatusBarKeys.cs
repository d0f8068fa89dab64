/*
 * Names the main status bar, its host, and its user and data-path panels. Each value is simply the
 * member name.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class StatusBarKeys
    {
        public const string MainStatusBar = "MainStatusBar";
        public const string MainStatusBarHost = "MainStatusBarHost";
        public const string MainStatusBarPanelUser = "MainStatusBarPanelUser";
        public const string MainStatusBarPanelDataPath = "MainStatusBarPanelDataPath";
    }
}
