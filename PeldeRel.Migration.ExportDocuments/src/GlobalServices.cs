/*
 * Resolves the platform services from the root work item and caches each one on first use. Init
 * must run before any getter, because every getter reads WorkItem. The logger also takes
 * GlobalProperties.ImportPath at the moment it is first resolved.
 */
using PeldeRel.Business;
using PeldeRel.Business.Indexing;
using PeldeRel.Migration.Interface;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.ExportDocuments
{
    internal static class GlobalServices
    {
        private static ISystemManager _systemManager;
        private static IMigrationLogger _migrationLogger;
        private static IMailRetrieveClient _mailRetrieveClient;
        private static IDmsClassicConnectionController _dmsClassicConnectionController;

        public static void Init(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        private static WorkItem WorkItem { get; set; }

        /// <summary>
        /// Null-coalescing assignment resolves each service once; later calls return the cached
        /// instance.
        /// </summary>
        public static ISystemManager SystemManager => _systemManager ?? (_systemManager = WorkItem.Services.Get<ISystemManager>(true));

        public static IMailRetrieveClient MailRetrieveClient => _mailRetrieveClient ?? (_mailRetrieveClient = WorkItem.Services.Get<IMailRetrieveClient>(true));

        public static IDmsClassicConnectionController DmsClassicConnectionController => _dmsClassicConnectionController ?? (_dmsClassicConnectionController = WorkItem.Services.Get<IDmsClassicConnectionController>(true));

        public static IMigrationLogger MigrationLogger
        {
            get
            {
                if (_migrationLogger == null)
                {
                    _migrationLogger = WorkItem.Services.Get<IMigrationLogger>(true);
                    // ImportPath is copied only when the logger is first created, so
                    // SetGlobalFlags must finish before the first access to MigrationLogger.
                    _migrationLogger.ImportPath = GlobalProperties.ImportPath;
                }

                return _migrationLogger;
            }
        }
    }
}
