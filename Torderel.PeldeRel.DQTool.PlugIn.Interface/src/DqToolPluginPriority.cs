/*
 * The order in which the host runs the plug-ins: lower values first.
 */
namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    public enum DqToolPluginPriority
    {
        Verification = 0,
        ToolFinancialAccounting = 1,
        Medium = 2,
        Normal = 3,
        Default = Normal,
        DEFAULT_PRIORITY = Normal,
        Low = 4
    }
}
