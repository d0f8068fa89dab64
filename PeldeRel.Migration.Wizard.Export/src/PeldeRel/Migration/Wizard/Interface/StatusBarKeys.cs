/*
 * Names the main status bar, its host and its panels. Unlike the other key classes, each value is
 * just its own member name, with no namespace prefix.
 */
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Interface
{
    /// <summary>
    /// Keys used in StatusBar
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class StatusBarKeys
    {
        public const string MainStatusBar = "MainStatusBar";
        public const string MainStatusBarHost = "MainStatusBarHost";
        public const string MainStatusBarPanelUser = "MainStatusBarPanelUser";
        public const string MainStatusBarPanelDataPath = "MainStatusBarPanelDataPath";
        public const string MainStatusBarPanelExportPathLabel = "MainStatusBarPanelExportPathLabel";
        public const string MainStatusBarPanelExportPathDirectory = "MainStatusBarPanelExportPathDirectory";
    }
}
