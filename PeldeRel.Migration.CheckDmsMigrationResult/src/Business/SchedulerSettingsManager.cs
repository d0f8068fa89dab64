/*
 * Builds the migration check report from three inputs: the scheduler settings XML file in the
 * DokAb component's data directory, the confirmation stored under IsPeldeRelActivated, and the
 * excluded documents missing from the DMS. GetMigrationResult returns null when the file is
 * absent, so callers must handle a missing report. Dependencies and the file path are resolved
 * from the work item on first use and cached.
 */
using PeldeRel.Migration.CheckDmsMigrationResult.Interface;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Business;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Business;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Business
{
    [Service(typeof(ISchedulerSettingsManager))]
    public class SchedulerSettingsManager : ISchedulerSettingsManager
    {
        private readonly WorkItem _workItem;

        private IEnvironmentManager _environmentManager;
        private IComponent _dokAbComponent;
        private IExcludedDocumentsManager _excludedDocumentsManager;
        private string _schedulerSettingsFile;
        private IConfirmationsManager _confirmationsManager;

        private IEnvironmentManager EnvironmentManager => _environmentManager ?? (_environmentManager = _workItem.Services.Get<IEnvironmentManager>(true));

        private IComponent DokAbComponent => _dokAbComponent ?? (_dokAbComponent = EnvironmentManager.GetComponent(ComponentKeys.DokAb));

        private IExcludedDocumentsManager ExcludedDocumentsManager => _excludedDocumentsManager ?? (_excludedDocumentsManager = _workItem.Services.Get<IExcludedDocumentsManager>(true));

        private IConfirmationsManager ConfirmationsManager => _confirmationsManager ?? (_confirmationsManager = _workItem.Services.Get<IConfirmationsManager>(true));

        /// <summary>
        /// Example: with an active data path of D:\Data the file is
        /// D:\Data\import\MigrationSettings\SchedulerSettings.xml.
        /// </summary>
        private string SchedulerSettingsFile => _schedulerSettingsFile ?? (_schedulerSettingsFile = Path.Combine(DokAbComponent.ActiveDataPathData, "import", "MigrationSettings", "SchedulerSettings.xml"));

        public SchedulerSettingsManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        public bool IsSchedulerSettingsFileAvailable
        {
            get
            {
                try
                {
                    // File.Exists returns false rather than throwing on invalid paths. The catch
                    // covers failures while resolving the path through the environment manager,
                    // except those for which IsSystemException is true.
                    return File.Exists(SchedulerSettingsFile);
                }
                catch (Exception ex) when (!ex.IsSystemException())
                {
                    return false;
                }
            }
        }

        public RemoteCheckMigrationReport GetMigrationResult()
        {
            if (!IsSchedulerSettingsFileAvailable)
            {
                return null;
            }

            // The file is read before the confirmation and the excluded list are fetched, so a
            // malformed file throws before any database work starts.
            var schedulerSettings = DeserializeSchedulerSettings(SchedulerSettingsFile);

            var dmsActivationTime = ConfirmationsManager.GetConfirmation("IsPeldeRelActivated");

            var excludedDocuments = ExcludedDocumentsManager.GetExcludedDocumentList();

            // The classic count sums DocumentCountClassicArchiv and BelegCountClassicArchiv; for
            // example, 1200 and 300 give 1500, which is reported beside the current DMS count.
            // NotExistingDocumentList is left null.
            return new RemoteCheckMigrationReport
            {
                DmsActivationTime = dmsActivationTime.Timestamp,
                DmsDocumentClassicCount = schedulerSettings.Statistics.DocumentCountClassicArchiv + schedulerSettings.Statistics.BelegCountClassicArchiv,
                DmsDocumentCount = schedulerSettings.Statistics.CurrentDocumentCountDms,
                ExcludedDocumentList = excludedDocuments,
                NotExistingDocumentList = null
            };
        }

        private static SchedulerSettings DeserializeSchedulerSettings(string schedulerSettingsPath)
        {
            var xmlSerializer = new XmlSerializer(typeof(SchedulerSettings));

            // The file is read as UTF-8, but a byte order mark still takes precedence because
            // StreamReader detects it by default.
            using (var streamReader = new StreamReader(schedulerSettingsPath, Encoding.UTF8))
            {
                return xmlSerializer.Deserialize(streamReader) as SchedulerSettings;
            }
        }
    }
}
