/*
 * Finds and stores recognition data for an imported document by trying each import folder in turn
 * and, for each folder, each enabled importer in configured order. The first importer that reports
 * success fills the data, which is then checked and serialized. Importers are built once in the
 * constructor from the importer configuration, so configuration changes only affect new instances.
 * The check runs every alternative value through the token replacer. If any value throws a
 * TokenReplacerException, a serialized error state is returned instead of the data.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Indi.Interface.Business;
using PeldeRel.Indi.Interface.Data;
using PeldeRel.Recognition;
using PeldeRel.Recognition.Business;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
using Torderel.Framework;
using Torderel.Framework.Collections;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Utility;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Indi.AutomationExtender.Business
{
    [Service(typeof(IImportManager))]
    public class ImportManager : IImportManager
    {
        #region Variables
        private readonly IImportFolderManager importFolderManager;
        private readonly IMappingManager mappingManager;
        private readonly ITypeCatalog typeCatalog;
        private readonly WorkItem workItem;
        /// <summary>
        /// Built once in the constructor and sorted by OrderKeyIndex. It is empty when the
        /// configuration is missing, and then every import returns empty.
        /// </summary>
        private readonly List<IImporter> importers;

        #endregion

        #region Properties

        private readonly IConfigurationManager configurationManager;

        private ITokenReplacer tokenReplacer;
        /// <summary>
        /// Resolved on first access and cached. A null lookup result is not cached, so the lookup
        /// is retried on the next access, and CheckAnalyserData's ?. skips validation in that case.
        /// </summary>
        private ITokenReplacer TokenReplacer
        {
            get { return tokenReplacer ?? (tokenReplacer = this.workItem.Services.Get<ITokenReplacer>()); }
        }

        #endregion

        #region Constructor

        [InjectionConstructor]
        public ImportManager
            ([ServiceDependency] IImportFolderManager importFolderManager,
            [ServiceDependency] IMappingManager mappingManager,
            [ServiceDependency] ITypeCatalog typeCatalog,
            [ServiceDependency] IConfigurationManager configurationManager,
            [ServiceDependency] WorkItem workItem)
        {
            this.importFolderManager = importFolderManager;
            this.mappingManager = mappingManager;
            this.typeCatalog = typeCatalog;
            this.workItem = workItem;
            this.configurationManager = configurationManager;

            // Must stay after the field assignments, because building the importers reads
            // configurationManager, mappingManager, typeCatalog and workItem.
            importers = DetermineSupportedImporter();
        }

        #endregion

        #region Public

        /// <summary>
        /// Each folder gets the same unchanged currentAnalyserData, since the overload below
        /// deserializes it afresh. The first non-blank result wins, and if no folder yields one the
        /// input is returned as it was.
        /// </summary>
        public string ImportAnalyserData(string fileName, string currentAnalyserData)
        {
            foreach (ImportFolderDefinition importFolderDefinition in this.importFolderManager.ImportFolders)
            {
                string analyserData = ImportAnalyserData(
                    fileName,
                    importFolderDefinition.Path,
                    importFolderDefinition.ImportBehavior == ImportBehavior.DeleteIndiFiles,
                    currentAnalyserData);

                // A blank result means no importer handled this file for this folder.
                if (!string.IsNullOrWhiteSpace(analyserData))
                {
                    return analyserData;
                }
            }

            return currentAnalyserData;
        }


        /// <summary>
        /// Returns string.Empty when no importer reports success, including when no importers are
        /// configured.
        /// </summary>
        public string ImportAnalyserData(
            string fileName, 
            string path, 
            bool deleteIndiFile, 
            string serializedAnalyserData)
        {
            AnalyserData analyserData;
            if (!string.IsNullOrWhiteSpace(serializedAnalyserData))
            {
                analyserData =
                    PeldeRel.Recognition.ServiceContracts.Business.AnalyserDataManager.DeserializeAnalyserData(
                        serializedAnalyserData, true);
            }
            else
            {
                // Item starts as an empty list so importers and CheckAnalyserData can iterate it
                // without a null check.
                analyserData = new AnalyserData {Item = new List<AnalyserDataItem>()};
            }

            foreach (IImporter importer in importers)
            {
                // Only the first importer returning true is used; later importers are not tried
                // for this folder.
                if (importer.Import(path, fileName, deleteIndiFile, analyserData))
                {
                    return CheckAndSerializeAnalyserData(analyserData);
                }
            }
           
            return string.Empty;
        }


        #endregion

        #region Private

        /// <summary>
        /// Returns either the serialized data or an error state string, so callers cannot tell the
        /// two apart by type.
        /// </summary>
        private string CheckAndSerializeAnalyserData(AnalyserData analyserData)
        {
            if (!CheckAnalyserData(analyserData))
            {
                return DocumentStateManager.GenerateAnalyseResultState(
                    PeldeRel.Recognition.ServiceContracts.Interfaces.DocumentState.Error,
                    PeldeRel.Recognition.ErrorType.ValueReturnError);
            }

            return PeldeRel.Recognition.ServiceContracts.Business.AnalyserDataManager.SerializeAnalyserData(analyserData);
        }


        /// <summary>
        /// Returns false at the first alternative whose value makes the token replacer throw. An
        /// empty item list passes. The replaced text is discarded, because the call serves only as
        /// a validity check.
        /// </summary>
        private bool CheckAnalyserData(AnalyserData analyserData)
        {
            foreach (AnalyserDataItem analyserDataItem in analyserData.Item)
            {
                foreach (AnalyserDataItemAlternative alternative in analyserDataItem.Alternative)
                {
                    try
                    {
                        this.TokenReplacer?.ReplaceTokens(alternative.Value, null);
                    }
                    catch (TokenReplacerException e)
                    {
                        // Logged before returning false, since the caller only receives a generic
                        // error state.
                        Tracer.Error(GlobalConstants.Configuration.BusinessNamespace, e);
                        return false;
                    }
                }
            }

            return true;
        }

        private List<IImporter> DetermineSupportedImporter()
        {
            List<IImporter> importers = new List<IImporter>();

            // Selects the configuration context whose key equals the namespace of
            // ImporterConfiguration.
            var configurationContext = 
                this.configurationManager.ConfigurationContexts.ToList().Find(c => c.Key == typeof(ImporterConfiguration).Namespace);
          
            // The return value of TryRead is ignored; a failed read is detected by the null check
            // below.
            this.configurationManager.TryRead(out ImporterConfiguration importerConfiguration, configurationContext);

            // Without configuration the list stays empty and no importer ever runs.
            if (importerConfiguration == null)
            {
                Tracer.Error(GlobalConstants.Configuration.BusinessNamespace,
                    "In der Config fehlt der Eintrag für die unterstützten Importer");
                return importers;
            }

            // OrderBy is stable, so entries with equal OrderKeyIndex keep their configuration
            // order. Disabled entries are skipped.
            foreach (ImporterXml importerXml in importerConfiguration.Data.Importers.OrderBy(e => e.OrderKeyIndex))
            {
                if (importerXml.Enabled)
                {
                    IImporter importer = CreaterImporter(importerXml.Key);
                    
                    // Unsupported keys produce null and are dropped with only a warning.
                    if (importer != null)
                    {
                        importers.Add(importer);
                    }
                }
            }

            return importers;
        }

        /// <summary>
        /// The key must equal the full type name exactly, because == on strings is case-sensitive.
        /// For example, a key naming the XmlImporter type with different casing falls through to
        /// the warning and returns null.
        /// </summary>
        private IImporter CreaterImporter(string importerNamespace)
        {
            if (importerNamespace == typeof(Data.XmlImporter).FullName)
            {
                return new Data.XmlImporter();
            }
            else if (importerNamespace == typeof(Data.DimpImporter).FullName)
            {
                return new Data.DimpImporter(mappingManager, typeCatalog, workItem);
            }

            Tracer.Warning(GlobalConstants.Configuration.BusinessNamespace,
                "Der angegebene Importer {0} wird nicht unterstützt.", importerNamespace);

            return null;
        }

        #endregion
    }
}
