/*
 * The order in which the host runs the plug-ins: lower values first.
 */
namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    public enum DqToolPluginPriority
    {
        Verification = 0,
        ToolFinancialAccounting = 1,
        High = 2,
        Medium = 3,
        Normal = 4,
        Low = 5
    }
}
