// Stand-in for the data-adaption tool: a plain stand-in that lets its callers run. It checks that its job file
// (XmlFile) and the data path exist, and writes its log ("Dimitra.log" in the data path: caption, component, data
// category, job file, condition string); the adaption steps of the job file are the outside tool's and are not run.
namespace Torderel.ConfigDB.Interfaces
{
    using System;
    using System.IO;
    using Torderel.Framework.PlugInModel;

    [Service(typeof(IDimitra))]
    public class Dimitra : IDimitra
    {
        public bool UseVC9Runtime { get; set; }

        public string Caption { get; set; }

        public string TorderelComponentId { get; set; }

        public string DataCategory { get; set; }

        public string DataComponentId { get; set; }

        public string DatapathName { get; set; }

        public string XmlFile { get; set; }

        public bool DisableCancel { get; set; }

        public string ConditionString { get; set; }

        public bool DontDisableWindow { get; set; }

        public string LogViewerLogPath { get; private set; }

        public DimitraErrorCode ExecuteWithLogFileViewer()
        {
            if (string.IsNullOrEmpty(this.DatapathName) || !Directory.Exists(this.DatapathName))
            {
                return DimitraErrorCode.DatapathNotFound;
            }

            this.LogViewerLogPath = Path.Combine(this.DatapathName, "Dimitra.log");
            var found = !string.IsNullOrEmpty(this.XmlFile) && File.Exists(this.XmlFile);
            File.AppendAllText(this.LogViewerLogPath, string.Format(
                "{0:s} {1}: component {2}, data category {3}, job file {4} ({5}), condition '{6}'{7}",
                DateTime.Now, this.Caption, this.DataComponentId, this.DataCategory, this.XmlFile, found ? "found" : "not found", this.ConditionString, Environment.NewLine));
            return found ? DimitraErrorCode.Success : DimitraErrorCode.XmlFileNotFound;
        }
    }
}
