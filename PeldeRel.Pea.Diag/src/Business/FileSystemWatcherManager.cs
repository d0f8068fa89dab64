/*
 * The file system watcher's settings for the diagnostics tool (written from its contract; the original is not in the
 * repository): the settings the watcher reads (context "PeldeRel.Pea.FileSystemWatcher.PlugIn" of
 * PeldeRel.Pea.FileSystemWatcher.exe.config, beside the watcher in the PEA client's program folder, component
 * K0008030, where 053's PeaStateManager starts it) as a table with one row per setting (Key, Value). SaveSettings
 * writes the values of the table last loaded back into that file.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PeldeRel.Pea.Diag.Globals;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Diag.Business
{
    [Service(typeof(IFileSystemWatcherManager))]
    public class FileSystemWatcherManager : IFileSystemWatcherManager
    {
        private const string ConfigFileName = "PeldeRel.Pea.FileSystemWatcher.exe.config";

        private const string SettingsContext = "PeldeRel.Pea.FileSystemWatcher.PlugIn";

        private readonly WorkItem workItem;

        private DataTable settings;

        [InjectionConstructor]
        public FileSystemWatcherManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        private string ConfigFile => Path.Combine(this.workItem.Services.Get<IEnvironmentManager>(true).GetComponent(ComponentIds.PeaClient).ProgPath, ConfigFileName);

        public DataTable LoadSettings()
        {
            var table = new DataTable("FswSettings");
            table.Columns.Add("Key", typeof(string));
            table.Columns.Add("Value", typeof(string));
            foreach (var setting in SettingsElement(XDocument.Load(this.ConfigFile)).Elements())
            {
                table.Rows.Add(setting.Name.LocalName, setting.Value);
            }

            table.AcceptChanges();
            return this.settings = table;
        }

        public bool SaveSettings()
        {
            if (this.settings == null)
            {
                return false;
            }

            try
            {
                var file = this.ConfigFile;
                var document = XDocument.Load(file, LoadOptions.PreserveWhitespace);
                var element = SettingsElement(document);
                foreach (DataRow row in this.settings.Rows)
                {
                    element.SetElementValue((string)row["Key"], row["Value"] as string ?? string.Empty);
                }

                document.Save(file);
                this.settings.AcceptChanges();
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Xml.XmlException)
            {
                Tracer.Error(Namespace.TraceCategoryFileSystemWatcher, ex);
                return false;
            }
        }

        private static XElement SettingsElement(XDocument document)
        {
            return document.Descendants("context").First(c => (string)c.Attribute("key") == SettingsContext).Element("ApplicationSettings");
        }
    }
}
