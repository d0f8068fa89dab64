/*
 * Accepts an import request made of an index file path and a settings string and checks both. It
 * reads the entries through an IImportDataReader that is resolved on first use. It orders the
 * entries by the creation date of each entry's first file and hands them to the document
 * management inherited from DibuWorkItem. The same document management shows the import settings
 * dialog and returns settings for a context's ZmsdNumber. Every public call relies on OnRunStarted
 * in the base class having set DocumentManagement first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PeldeRel.HelperLibrary.Interface.Recorder;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.PlugIn.Dibu.Workflow.OpCodes;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;
using Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface;

namespace PeldeRel.PlugIn.Dibu.Workflow
{
    [WorkItem("Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface.Import.DDMS")]
    public sealed class DibuImportWorkItem : DibuWorkItem, IDibuImport
    {
        /// <summary>
        /// Resolved only when Import first needs it, so constructing the work item does not require
        /// the reader service to be available.
        /// </summary>
        private readonly Lazy<IImportDataReader> importDataReader;

        public DibuImportWorkItem()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Trace, OpCodes.DibuImportWorkItemOpCodes.Constructor, null);
            importDataReader = new Lazy<IImportDataReader>(() => Services.Get<IImportDataReader>(true));
        }

        private IImportDataReader ImportDataReader => importDataReader.Value;

        public void Import(string indexPath, string settings)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Trace, OpCodes.DibuImportWorkItemOpCodes.Import, null);
            try
            {
                scope.RecordInformation("Path: {0}", indexPath);
                scope.RecordInformation("Settings: {0}", settings);

                // The checks run in this order, so a missing path is reported before missing
                // settings, and the file is only probed once both strings are non-empty.
                if (string.IsNullOrEmpty(indexPath))
                {
                    throw new DibuException("Kein Quellpfad für den Import vorhanden");
                }

                if (string.IsNullOrEmpty(settings))
                {
                    throw new DibuException("Keine Einstellungen für den Import vorhanden");
                }

                if (!File.Exists(indexPath))
                {
                    throw new DibuException("Quellpfad nicht gefunden: " + indexPath);
                }

                var data = SortImportData(ImportDataReader.ReadImportData(indexPath));
                DocumentManagement.ImportDocuments(settings, data);
            }
            catch (Exception exception)
            {
                // Records every failure, including the DibuExceptions thrown above, and then
                // rethrows with the original stack so the caller still receives it.
                DmsRecorder.RecordError(DibuImportWorkItemOpCodes.Import, exception);
                throw;
            }
        }

        private static IEnumerable<DibuImportData> SortImportData(IEnumerable<DibuImportData> importData)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Trace, DibuImportWorkItemOpCodes.SortImportData, null);
            // OrderBy is deferred and stable: reading and sorting happen only when ImportDocuments
            // enumerates the result, and entries with equal dates keep the reader's order. Null
            // keys compare lower than any date, so an entry without files comes before the one
            // with the earlier file date, which comes before the later one.
            return importData.OrderBy(GetDateTimeOfFirstFile);
        }

        private static DateTime? GetDateTimeOfFirstFile(DibuImportData dibuImportData)
        {
            // A null entry, a null Files list and an empty Files list all yield a null key.
            var fileInfo = dibuImportData?.Files?.FirstOrDefault();
            return fileInfo?.Erstelldatum;
        }

        public void ShowSettingsDialog()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Trace, OpCodes.DibuImportWorkItemOpCodes.ShowSettingsDialog, null);
            DocumentManagement.ShowSettingsDialog(DibuSettingsType.Import);
        }

        public string GetSettings(ContextData context)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Trace, OpCodes.DibuImportWorkItemOpCodes.GetSettings, null);
            // Throws on a null context before any lookup is made.
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(context, nameof(context));
            var retVal = DocumentManagement.GetImportSettingsData(context.ZmsdNumber);
            scope.SetScopeReturnValue(retVal);
            return retVal;
        }
    }
}
