// Stand-in for the data-adaption tool ("Dimitra") the installation runs on a data path: its settings and its run with
// the log viewer.
namespace Torderel.ConfigDB.Interfaces
{
    public interface IDimitra
    {
        bool UseVC9Runtime { get; set; }

        string Caption { get; set; }

        string TorderelComponentId { get; set; }

        string DataCategory { get; set; }

        string DataComponentId { get; set; }

        string DatapathName { get; set; }

        string XmlFile { get; set; }

        bool DisableCancel { get; set; }

        string ConditionString { get; set; }

        bool DontDisableWindow { get; set; }

        string LogViewerLogPath { get; }

        DimitraErrorCode ExecuteWithLogFileViewer();
    }
}
