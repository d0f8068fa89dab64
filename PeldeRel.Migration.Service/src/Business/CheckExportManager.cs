/*
 * Checks an export by reading counts and paths from the migration services and the file system.
 * GetExportResult joins the migration report's document statistics with the expected location of
 * ImportResult.xml and the total of per-document file counts from the import folder. Both helpers
 * swallow non-system failures, so the report is still returned. The GUID methods list exported
 * documents by the Document_<guid>.xml files in the export's MediaData folder. The controller
 * keeps the repository table: InitExportedDmsClassicGuidRepository drops and recreates it, and
 * guid lists are added to it and not-exported documents are read from it. Services are resolved
 * lazily from the work item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Network;
using PlugIn = Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Service.Business
{
    [PlugIn::Service(typeof(ICheckExportManager))]
    public class CheckExportManager : ICheckExportManager
    {
        #region Services
        private readonly WorkItem _workItem;
        private IMigrationControlService _migrationControlService;
        private ICheckExportDmsController _checkExportDmsController;
        private IExportSettingsManager _exportSettingsManager;
        private IDataPathManager _dataPathManager;
        private INetwork _network;

        /// <summary>
        /// Like the other service properties, resolved from the work item on first use and then
        /// cached in its field.
        /// </summary>
        private IMigrationControlService MigrationControlService =>
            _migrationControlService ?? (_migrationControlService = _workItem.Services.Get<IMigrationControlService>(true));

        private ICheckExportDmsController CheckExportDmsController =>
            _checkExportDmsController ?? (_checkExportDmsController = _workItem.Services.Get<ICheckExportDmsController>(true));

        private IExportSettingsManager ExportSettingsManager =>
            _exportSettingsManager ?? (_exportSettingsManager = _workItem.Services.Get<IExportSettingsManager>(true));

        private IDataPathManager DataPathManager =>
            _dataPathManager ?? (_dataPathManager = _workItem.Services.Get<IDataPathManager>(true));

        private INetwork Network =>
	        _network ?? (_network = _workItem.Services.Get<INetwork>(true));

        #endregion

        #region Ctor
        [InjectionConstructor]
        public CheckExportManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each call re-reads the report and rescans the file system, so the numbers follow the
        /// current state of the export; ImportResultPath is null and ExportedFiles is 0 when their
        /// lookup fails.
        /// </summary>
        public ExportResult GetExportResult()
        {
            RemoteMigrationReport migrationReport = MigrationControlService.GetMigrationReport();

            string importResultPath = GetImportResultPath();
            int exportedFiles = GetExportedFiles();

			return new ExportResult
            {
                DocumentsToExport = migrationReport.DocumentStatistics.DocumentsToMigrate,
                ExportedDocuments = migrationReport.DocumentStatistics.DocumentsMigrated,
                NotExportedDocuments = migrationReport.DocumentExcludedStatistics.All,
                ImportResultPath = importResultPath,
                ExportedFiles = exportedFiles
            };
        }

        public IReadOnlyList<Guid> GetExportedDmsClassicGuids()
        {
            // Gives one entry per matching file in MediaData, and an empty list when that folder
            // does not exist.
            return GetExportedDocumentsFromFileSystem().Select(document => document.documentGuid).ToList();
        }

        public void InitExportedDmsClassicGuidRepository()
        {
            // Dropping before creating means each call starts from a fresh table, so guids added
            // by an earlier check do not remain.
            CheckExportDmsController.DropTableForExportedDmsClassicGuids();
            CheckExportDmsController.CreateTableForExportedDmsClassicGuids();
        }

        public void AddExportedDmsClassicGuidsToRepository(IReadOnlyList<Guid> exportedDocuments)
        {
            CheckExportDmsController.AddExportedDmsClassicGuidsToRepository(exportedDocuments);
        }

        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetNotExportedDocumentList()
        {
            return CheckExportDmsController.GetNotExportedDocumentList();
        }

        private IReadOnlyList<(Guid documentGuid, string documentFilePath)> GetExportedDocumentsFromFileSystem()
        {
            return GetExportedMediaFilesFromFileSystem();
        }

        private IReadOnlyList<(Guid documentGuid, string documentFilePath)> GetExportedMediaFilesFromFileSystem()
        {
            // Only the top level of <export path>\MediaData is scanned; subfolders are not
            // searched.
            string mediaPath = Path.Combine(ExportSettingsManager.GetExportPath(), "MediaData");
            if (!Directory.Exists(mediaPath))
            {
                return Enumerable.Empty<(Guid documentGuid, string documentFilePath)>().ToList();
            }

            var documentsAlreadyProcessed = new List<(Guid documentGuid, string documentFilePath)>();

            // Matches names like Document_3f2a9c1e-7b4d-4e8a-9c0f-1a2b3c4d5e6f.xml and captures
            // the GUID in group 1; IgnoreCase lets document_...XML match too, and every other file
            // is skipped.
            var documentRegex = new Regex("^Document_([0-9a-fA-F]{8}[-][0-9a-fA-F]{4}[-][0-9a-fA-F]{4}[-][0-9a-fA-F]{4}[-][0-9a-fA-F]{12}).xml$", RegexOptions.IgnoreCase);
            foreach (string documentFilePath in Directory.EnumerateFiles(mediaPath))
            {
                Match match = documentRegex.Match(Path.GetFileName(documentFilePath));
                if (!match.Success)
                {
                    continue;
                }

                // The regex already enforces the 8-4-4-4-12 hex layout, so this constructor gets a
                // well-formed GUID string.
                var documentGuid = new Guid(match.Groups[1].Value);
                documentsAlreadyProcessed.Add((documentGuid, documentFilePath));
            }

            return documentsAlreadyProcessed;
        }

        /// <summary>
        /// Points at ImportResult.xml in the parent of the active data path, written as a UNC path.
        /// Returns null when there is no parent or the conversion gives nothing. Also returns null
        /// after tracing a non-system exception.
        /// </summary>
        private string GetImportResultPath()
        {
            try
            {
                string rootOfActiveDataPath = GetRootOfActiveDataPath();

                string uncDataPath = ConvertToUncPath(rootOfActiveDataPath);
                if (string.IsNullOrWhiteSpace(uncDataPath))
                {
                    return null;
                }

                return Path.Combine(uncDataPath, "ImportResult.xml");
            }
            catch (Exception e) when (!e.IsSystemException())
            {
                Tracer.ErrorException("PeldeRel.Migration.Service", e);
            }

            return null;
        }

        private string GetRootOfActiveDataPath()
        {
            // The parent of the active data path is taken as the root; a data path that is itself
            // a drive root has no parent and gives null.
            var activeDataPath = DataPathManager.GetDataPath(false);
            var directoryInfo = new DirectoryInfo(activeDataPath);
            return directoryInfo.Parent?.FullName;
        }

        private string ConvertToUncPath(string directoryPath)
        {
            if (string.IsNullOrWhiteSpace(directoryPath))
            {
                return null;
            }

            // Network paths are handed to Network.ConvertToDnc; local paths get an
            // administrative-share path built by ConvertLocalToUncPath.
            return !Network.IsNetPath(directoryPath)
                ? ConvertLocalToUncPath(directoryPath)
                : Network.ConvertToDnc(directoryPath, true);
        }

        private string ConvertLocalToUncPath(string directoryPath)
        {
            if (string.IsNullOrWhiteSpace(directoryPath))
            {
                return null;
            }

            // Throws for network paths, which ConvertToUncPath already routes elsewhere.
            Guard.ArgumentMatchesCondition(!Network.IsNetPath(directoryPath), nameof(directoryPath));

            var directoryInfo = new DirectoryInfo(directoryPath);
            var machineName = Environment.MachineName;
            // For D:\Data the root D:\ loses its separator and colon and gains $, giving D$, and
            // the part after the root is Data; on machine SRV01 the result is \\SRV01\D$\Data.
            var rootDriveLetter = directoryInfo.Root.FullName.TrimEnd(Path.DirectorySeparatorChar).TrimEnd(Path.AltDirectorySeparatorChar).TrimEnd(Path.VolumeSeparatorChar) + "$";
            var remainingPath = directoryInfo.FullName.Remove(0, directoryInfo.Root.FullName.Length);
            var uncPath = Path.Combine($"{Path.DirectorySeparatorChar}{Path.DirectorySeparatorChar}{machineName}", rootDriveLetter, remainingPath);

            return uncPath;
        }

        private int GetExportedFiles()
        {
            try
            {
                // Total of the per-document counts, each document counted once; any failure not
                // classed as a system exception is traced and reported as 0 rather than a partial
                // sum.
                return GetExportedFileCountFromFileSystem().Sum(countsPerUniqueDocId => countsPerUniqueDocId.count);
            }
            catch (Exception e) when (!e.IsSystemException())
            {
                Tracer.ErrorException("PeldeRel.Migration.Service", e);
            }

            return 0;
        }

        private IReadOnlyList<(Guid uniqueDocId, int count)> GetExportedFileCountFromFileSystem()
        {
            var importPath = ExportSettingsManager.GetImportPath();
            if (!Directory.Exists(importPath))
            {
                return Enumerable.Empty<(Guid uniqueDocId, int count)>().ToList();
            }

            var countDocIdMap = new Dictionary<Guid, int>();

            foreach (var docIdsSubDir in Directory.EnumerateDirectories(importPath))
            {
                // Only subfolders whose names parse as an int are read, for example 12 but not
                // Temp.
                if (!int.TryParse(new DirectoryInfo(docIdsSubDir).Name, out int _))
                {
                    continue;
                }

                // Top-level files whose names end in AnzahlDateien.txt are read as UTF-8 lines of
                // the form guid|count.
                foreach (var countFile in Directory.EnumerateFiles(docIdsSubDir, "*AnzahlDateien.txt", SearchOption.TopDirectoryOnly))
                {
                    foreach (var text in File.ReadLines(countFile, Encoding.UTF8))
                    {
                        var parts = text.Split('|');
                        // Lines without a separator are skipped; parts after the second are
                        // ignored.
                        if (parts.Length < 2)
                        {
                            continue;
                        }

                        // A malformed guid or count throws here and aborts the whole scan, which
                        // GetExportedFiles turns into 0 unless it is a system exception.
                        var docId = Guid.Parse(parts.First());
                        var count = int.Parse(parts.ElementAt(1));
                        // A guid seen again overwrites its earlier count, so g|3 followed by g|5
                        // leaves 5 rather than 8; which line wins depends on the order in which
                        // files are enumerated.
                        countDocIdMap[docId] = count;
                    }
                }
            }

            return countDocIdMap.Select(kv => (kv.Key, kv.Value)).ToList();
        }
        #endregion
    }
}
