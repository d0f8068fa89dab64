/*
 * Brings a stored area mapping configuration up to date with a fresh inspection of the classic
 * archive's areas, so that each classic area has a target in the DMS for its client-related and
 * its case-file-related documents. The single entry point, Update, builds a short-lived instance
 * that holds the configuration and three edition/licence flags, then runs one fixed sequence.
 * First it refreshes the classic areas and their document counts and drops areas that have
 * vanished. Next it creates default DMS areas if none exist and builds or repairs one mapping per
 * classic area, claiming free individual DMS areas for automatic targets. Last it derives a
 * special case-file mapping and the IsValid flag. All results are written into the passed
 * configuration object, which is the only shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Extension.Library;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Business
{
    /// <summary>
    /// Never used beyond one Update call: the flags fixed at construction steer every private
    /// decision, and all changes land in the configuration passed in.
    /// </summary>
    internal class AreaMappingConfigurationUpdater
    {
        /// <summary>
        /// Classic ids paired with names; a classic area counts as standard only when both its id
        /// and its name match a pair here, compared case-insensitively in the current culture.
        /// </summary>
        private const int AreaIdClassicStb = 1;
        private const string AreaNameClassicStb = "STB";

        private const int AreaIdClassicKanzlei = 2;
        private const string AreaNameClassicKanzlei = "KANZLEI";
        
        /// <summary>
        /// Id 33 with name RA is a standard classic area only while the Anwalt licence is
        /// available.
        /// </summary>
        private const int AreaIdClassicRa = 33;
        private const string AreaNameClassicRa = "RA";
        
        private const int AreaIdClassicWp = 51;
        private const string AreaNameClassicWp = "WP";

        /// <summary>
        /// Has no id partner: in the Bo edition a classic area is standard by this name alone,
        /// whatever its id.
        /// </summary>
        private const string AreaNameClassicBo = "Berufsorganisation";

        /// <summary>
        /// Target ids of areas in the DMS; some values deliberately coincide with classic ids (33
        /// and 51), so a classic id and a DMS id must not be mixed up when reading mappings.
        /// </summary>
        private const int AreaIdDmsMandant = 1;
        private const int AreaIdDmsKanzlei = 40;
        private const int AreaIdDmsRa = 33;
        private const int AreaIdDmsWp = 51;
        /// <summary>
        /// Aliases the Mandant target, so Bo areas and Mandant areas compete for the same DMS id 1
        /// in GetAreaIdIfNotAlreadyUsed.
        /// </summary>
        private const int AreaIdDmsBo = AreaIdDmsMandant;
        /// <summary>
        /// Ids of the eight individual DMS slots; CreateDefaultAreasDms creates 61 to 64 as
        /// Documents and 65 to 68 as Cases, all disabled until auto-mapping claims one.
        /// </summary>
        private const int AreaIdDmsInd1 = 61;
        private const int AreaIdDmsInd2 = 62;
        private const int AreaIdDmsInd3 = 63;
        private const int AreaIdDmsInd4 = 64;
        private const int AreaIdDmsInd5 = 65;
        private const int AreaIdDmsInd6 = 66;
        private const int AreaIdDmsInd7 = 67;
        private const int AreaIdDmsInd8 = 68;

        /// <summary>
        /// Fixed target for the non-primary side of a non-standard area: a Documents-primary area
        /// always sends its case-file documents to 33, a Cases-primary area its client documents to
        /// 1 (see UpdateSecondaryAreaMapping).
        /// </summary>
        private const int SecondaryAreaIdDmsClientRelated = AreaIdDmsMandant;
        private const int SecondaryAreaIdDmsCaseFileRelated = AreaIdDmsRa;

        /// <summary>
        /// Mutated in place throughout; nothing is returned to the caller, so this object is the
        /// result.
        /// </summary>
        private readonly RemoteAreaMappingConfiguration _areaMappingConfiguration;
        /// <summary>
        /// Areas reported by the current inspection; may be null, in which case
        /// UpdateAreasDmsClassic keeps the stored areas with zeroed counts.
        /// </summary>
        private readonly IList<RemoteAreaClassic> _newAreasDmsClassic;
        private readonly bool _isAnwaltLicenseAvailable;
        private readonly bool _isBo;
        private readonly bool _isMittelstand;

        /// <summary>
        /// Alternative spellings used for name-only matching when building default mappings and
        /// choosing the primary type; this is broader than the id-plus-name test in
        /// IsStandardDmsClassicArea, so for example a classic area named "Mandanten" with any id is
        /// routed like STB.
        /// </summary>
        private readonly IReadOnlyList<string> AreaNamesClassicStb = 
            new List<string> { AreaNameClassicStb, "Mandant", "Mandanten" };
        private readonly IReadOnlyList<string> AreaNamesClassicKanzlei = 
            new List<string> { AreaNameClassicKanzlei };
        private readonly IReadOnlyList<string> AreaNamesClassicRa = 
            new List<string> { AreaNameClassicRa, "Akten" };
        private readonly IReadOnlyList<string> AreaNamesClassicWp =
            new List<string> { AreaNameClassicWp, "Wirtschaftsprüfer", "Wirtschaftsprüfung" };
        private readonly IReadOnlyList<string> AreaNamesClassicBo =
            new List<string> { AreaNameClassicBo, "Berufsorganisation" };

        private readonly IList<string> AreaNamesDmsDefaults = new List<string>
        {
            "Gemeinden",
            "Finanzämter",
            "Mitarbeiter",
            "Banken",
            "Individuelle Adressen 1",
            "Individuelle Adressen 2",
            "Individuelle Adressen 3",
            "Individuelle Adressen 4",
            "Adressaten",
            "Berufsgenossenschaften",
            "Finanzgerichte",
            "Krankenkassen",
            "Landesverbände",
            "Oberfinanzdirektionen",
            "Versorgungswerke",
            "Arbeitsagenturen",
            "IHK/HWK",
            "Berufsständische Organisationen",
            "Fachgerichte",
            "Ordentliche Gerichte",
            "Staatsanwaltschaften",
            "Intern",
            "Individuelle Anschriften",
            "Schadensversicherungen",
            "Zusatzversorgungskassen",
            "Eigene Ablage",
            "Unternehmen",
            "Kunden",
            "Lieferanten",
            "Artikel",
            "Firmenbuchgerichte"
        };

        /// <summary>
        /// Only the inspection's area list is kept from inspectionAreasDmsClassic; both arguments
        /// must be non-null or the guards throw before any field is set.
        /// </summary>
        private AreaMappingConfigurationUpdater(RemoteAreaMappingConfiguration areaMappingConfiguration, 
            RemoteInspectionAreasDmsClassic inspectionAreasDmsClassic, bool isAnwaltLicenseAvailable, 
            bool isBo, bool isMittelstand)
        {
            Guard.ArgumentNotNull(areaMappingConfiguration, nameof(areaMappingConfiguration));
            Guard.ArgumentNotNull(inspectionAreasDmsClassic, nameof(inspectionAreasDmsClassic));

            _areaMappingConfiguration = areaMappingConfiguration;
            _newAreasDmsClassic = inspectionAreasDmsClassic.AreasClassic;
            _isAnwaltLicenseAvailable = isAnwaltLicenseAvailable;
            _isBo = isBo;
            _isMittelstand = isMittelstand;
        }

        /// <summary>
        /// Each call creates its own instance, so flags and state from one configuration never
        /// carry over into the next; the whole run is wrapped in a recorder scope that is disposed
        /// when the update finishes or throws.
        /// </summary>
        public static void Update(RemoteAreaMappingConfiguration areaMappingConfiguration, 
            RemoteInspectionAreasDmsClassic inspectionAreasDmsClassic, bool isAnwaltLicenseAvailable, 
            bool isBo, bool isMittelstand)
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.Update))
            {
                var areaMappingConfigurationUpdater = new AreaMappingConfigurationUpdater(areaMappingConfiguration, 
                    inspectionAreasDmsClassic, isAnwaltLicenseAvailable, isBo, isMittelstand);
                
                areaMappingConfigurationUpdater.UpdateMappingConfiguration();
            }
        }

        /// <summary>
        /// The order matters: counts must be refreshed before mappings are built because
        /// GetPrimaryAreaMappingType and GetVisible read them; vanished areas must be removed
        /// before default DMS areas and mappings are made, so no mapping is built for them;
        /// mappings must exist before the special case-file mapping, which reads them; validity is
        /// judged last on the final state.
        /// </summary>
        private void UpdateMappingConfiguration()
        {
            UpdateAreasDmsClassic();
            RemoveNotExistingAreasAndMappings();

            // Default DMS areas are created only when the list is empty, so an existing list with
            // the user's renamed or enabled individual areas is left as it is; without this step
            // auto-mapping would find no free individual slot.
            if (_areaMappingConfiguration.AreasDms.Any() == false)
            {
                _areaMappingConfiguration.AreasDms = CreateDefaultAreasDms();
            }
            
            UpdateAreaMappings();
            UpdateSpecialCaseFileAreaMapping();

            _areaMappingConfiguration.IsValid = IsAreaMappingConfigurationValid();
        }

        private void UpdateAreasDmsClassic()
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.UpdateAreasDmsClassic))
            {
                // Every stored area starts at zero, so an area the inspection no longer reports
                // shows no counts even before it is removed.
                foreach (var areaClassic in _areaMappingConfiguration.AreasDmsClassic)
                {
                    // Document counts need to be reset to prevent that counts which are not actual from still being displayed.
                    areaClassic.DocumentCountClientRelated = 0;
                    areaClassic.DocumentCountCaseFileRelated = 0;
                }

                // With no inspection data the counts stay zero and no area is added.
                if (_newAreasDmsClassic == null)
                {
                    return;
                }

                foreach (var newAreaClassic in _newAreasDmsClassic)
                {
                    // Areas are matched on both id and name; a classic area that was renamed is
                    // treated as a new area here and its old entry is removed later by
                    // RemoveNotExistingAreasAndMappings.
                    var existingAreaClassic = _areaMappingConfiguration.AreasDmsClassic.FirstOrDefault(x =>
                        x.Id == newAreaClassic.Id && x.Name == newAreaClassic.Name);
                    
                    if (existingAreaClassic == null)
                    {
                        // The configuration receives a clone, not the inspection's own object, and
                        // the counts are then copied into it below.
                        existingAreaClassic = newAreaClassic.Clone();
                        _areaMappingConfiguration.AreasDmsClassic.Add(existingAreaClassic);
                    }

                    // Recomputed on every run, because the edition and licence flags that decide
                    // it may differ between runs.
                    existingAreaClassic.IsStandardArea = IsStandardDmsClassicArea(existingAreaClassic);

                    // With the licence both counts are taken over unchanged and drive the primary
                    // type and visibility later.
                    if (_isAnwaltLicenseAvailable)
                    {
                        existingAreaClassic.DocumentCountClientRelated = newAreaClassic.DocumentCountClientRelated;
                        existingAreaClassic.DocumentCountCaseFileRelated = newAreaClassic.DocumentCountCaseFileRelated;
                    }
                    else
                    {
                        /* If there is no license for cases / Anwalt, the documents of the cases must be
                         * considered as documents with belonged clients (classic documents migrated).
                         * Otherwise the inspection would show false information. */
                        existingAreaClassic.DocumentCountClientRelated =
                            newAreaClassic.DocumentCountClientRelated + newAreaClassic.DocumentCountCaseFileRelated;
                        existingAreaClassic.DocumentCountCaseFileRelated = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a classic area is a standard one. In the Bo edition only the name
        /// counts, with any id; in the Mittelstand edition nothing is standard; otherwise the area
        /// needs one of the exact id-plus-name pairs. For example id 33 named "ra" is standard only
        /// with the licence, and id 1 named "Mandant" is not standard here even though the alias
        /// list matches that name.
        /// </summary>
        private bool IsStandardDmsClassicArea(RemoteArea area)
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.IsStandardDmsClassicArea))
            {
                if (_isBo)
                {
                    return area.Name.Equals(AreaNameClassicBo, StringComparison.CurrentCultureIgnoreCase);
                }

                // There are no standard DMS areas for Mittelstand
                if (_isMittelstand)
                {
                    return false;
                }

                // Names are compared case-insensitively in the current culture, so "stb" with id 1
                // also qualifies.
                return (area.Id == AreaIdClassicStb && string.Compare(area.Name, AreaNameClassicStb, StringComparison.CurrentCultureIgnoreCase) == 0)
                       || (area.Id == AreaIdClassicKanzlei && string.Compare(area.Name, AreaNameClassicKanzlei, StringComparison.CurrentCultureIgnoreCase) == 0)
                       || (_isAnwaltLicenseAvailable && area.Id == AreaIdClassicRa && string.Compare(area.Name, AreaNameClassicRa, StringComparison.CurrentCultureIgnoreCase) == 0)
                       || ((area.Id == AreaIdClassicWp) && string.Compare(area.Name, AreaNameClassicWp, StringComparison.CurrentCultureIgnoreCase) == 0);
            }
        }

        /// <summary>
        /// Walks every classic area once, creating a missing mapping, keeping its primary and
        /// secondary sides in line with the current counts and flags, and setting Enabled and
        /// Visible on both sides; afterwards it sorts the mappings, frees unused individual areas,
        /// clears duplicate targets and refreshes the IsUsed flags.
        /// </summary>
        private void UpdateAreaMappings()
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.UpdateAreaMappings))
            {
                foreach (var areaClassic in _areaMappingConfiguration.AreasDmsClassic)
                {
                    // The primary type is computed from the counts refreshed in
                    // UpdateAreasDmsClassic, so it can change between runs when documents move.
                    var primaryAreaMappingType = GetPrimaryAreaMappingType(areaClassic);
                    // Mappings refer to classic areas by Guid, not by id, so two classic areas
                    // sharing an id still get separate mappings.
                    var areaMapping = _areaMappingConfiguration.AreaMappings.FirstOrDefault(x => x.AreaDmsClassic == areaClassic.Guid);

                    if (areaMapping == null)
                    {
                        // The helper already adds the new mapping to the configuration; it must
                        // not be added again here.
                        areaMapping = CreateDefaultMappingForAreaAndDoAutoMapping(areaClassic, primaryAreaMappingType);
                    }

                    // May replace the mapping with a freshly built one, so the returned object has
                    // to be used for the following steps.
                    areaMapping = UpdatePrimaryAreaMappingType(areaMapping, primaryAreaMappingType, areaClassic);
                    UpdateSecondaryAreaMapping(areaMapping, primaryAreaMappingType, areaClassic);
                    
                    // The client-related side is always updated; the case-file side is only shown
                    // with the licence, since without it its counts were folded into the
                    // client-related side.
                    UpdateAreaMappingEnabledAndVisible(areaMapping.DocumentsClientRelated, primaryAreaMappingType, areaClassic);

                    if (_isAnwaltLicenseAvailable)
                    {
                        UpdateAreaMappingEnabledAndVisible(areaMapping.DocumentsCaseFileRelated, primaryAreaMappingType, areaClassic);
                    }
                    else
                    {
                        areaMapping.DocumentsCaseFileRelated.Visible = false;
                    }
                }
                
                // The sorted result replaces the list, and the order it sets is the order
                // RemoveInvalidAreaMappings uses to decide which of two mappings keeps a shared
                // target.
                _areaMappingConfiguration.AreaMappings = _areaMappingConfiguration.AreaMappings.Order();

                // Unused individual areas are disabled before duplicate targets are cleared, and
                // IsUsed is computed last so it reflects the targets that remain after clearing.
                DisableUnusedIndividualAreas();
                RemoveInvalidAreaMappings();

                UpdateIsUsedFlagOfAreasDms();
            }
        }

        /// <summary>
        /// Builds the default mapping, registers it at once so later lookups such as
        /// GetAreaIdIfNotAlreadyUsed see it, and then tries to give the primary side an individual
        /// DMS area if the default left it without a target.
        /// </summary>
        private RemoteAreaMapping CreateDefaultMappingForAreaAndDoAutoMapping(RemoteAreaClassic areaClassic, 
            RemoteAreaMappingType primaryAreaMappingType)
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.CreateDefaultMappingForAreaAndDoAutoMapping))
            {
                var areaMapping = CreateDefaultMappingForArea(areaClassic, primaryAreaMappingType);
                _areaMappingConfiguration.AreaMappings.Add(areaMapping);

                // Only the side that matches the primary type is auto-mapped; the other side keeps
                // the fixed standard target set by the default.
                var areaMappingChoice = primaryAreaMappingType == RemoteAreaMappingType.Documents 
                    ? areaMapping.DocumentsClientRelated 
                    : areaMapping.DocumentsCaseFileRelated;
                
                CreateAutoMapping(areaClassic, areaMappingChoice);

                return areaMapping;
            }
        }

        /// <summary>
        /// Picks default targets by the area's name, not its id. For a name in the STB list the
        /// client side gets DMS id 1 unless another Documents-primary mapping already sends its
        /// client documents there, in which case it gets no target and is auto-mapped instead; the
        /// case-file side always goes to 33. A name matching none of the lists gets no primary
        /// target and the standard target on the other side.
        /// </summary>
        private RemoteAreaMapping CreateDefaultMappingForArea(RemoteAreaClassic areaClassic, 
            RemoteAreaMappingType primaryAreaMappingType)
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.CreateDefaultMappingForArea))
            {
                // The Mittelstand edition skips all name matching and always uses the generic
                // rule.
                if (_isMittelstand)
                {
                    return CreateDefaultMappingForMittelstand(areaClassic, primaryAreaMappingType);
                }

                int? mappingToAreaIdForDocumentsClientRelated;
                int? mappingToAreaIdForDocumentsCaseFileRelated;
                bool isClientRelatedStandardDms;
                bool isCaseFileRelatedStandardDms;

                if (IsStandardAreaNameStb(areaClassic))
                {
                    mappingToAreaIdForDocumentsClientRelated = GetAreaIdIfNotAlreadyUsed(AreaIdDmsMandant, RemoteAreaMappingType.Documents);
                    mappingToAreaIdForDocumentsCaseFileRelated = AreaIdDmsRa;
                    isClientRelatedStandardDms = mappingToAreaIdForDocumentsClientRelated.HasValue;
                    isCaseFileRelatedStandardDms = true;
                }
                else if (IsStandardAreaNameKanzlei(areaClassic))
                {
                    mappingToAreaIdForDocumentsClientRelated = GetAreaIdIfNotAlreadyUsed(AreaIdDmsKanzlei, RemoteAreaMappingType.Documents);
                    mappingToAreaIdForDocumentsCaseFileRelated = AreaIdDmsRa;
                    isClientRelatedStandardDms = mappingToAreaIdForDocumentsClientRelated.HasValue;
                    isCaseFileRelatedStandardDms = true;
                }
                else if (_isAnwaltLicenseAvailable && IsStandardAreaNameRa(areaClassic))
                {
                    // For this branch the client side is fixed to id 1 without the usage check,
                    // while the case-file side is checked against other Cases-primary mappings.
                    mappingToAreaIdForDocumentsClientRelated = AreaIdDmsMandant;
                    mappingToAreaIdForDocumentsCaseFileRelated = GetAreaIdIfNotAlreadyUsed(AreaIdDmsRa, RemoteAreaMappingType.Cases);
                    isClientRelatedStandardDms = true;
                    isCaseFileRelatedStandardDms = mappingToAreaIdForDocumentsCaseFileRelated.HasValue;
                }
                else if (IsStandardAreaNameWp(areaClassic))
                {
                    mappingToAreaIdForDocumentsClientRelated = GetAreaIdIfNotAlreadyUsed(AreaIdDmsWp, RemoteAreaMappingType.Documents);
                    mappingToAreaIdForDocumentsCaseFileRelated = AreaIdDmsRa;
                    isClientRelatedStandardDms = mappingToAreaIdForDocumentsClientRelated.HasValue;
                    isCaseFileRelatedStandardDms = true;
                }
                else if (IsStandardAreaNameBo(areaClassic))
                {
                    mappingToAreaIdForDocumentsClientRelated = GetAreaIdIfNotAlreadyUsed(AreaIdDmsBo, RemoteAreaMappingType.Documents);
                    mappingToAreaIdForDocumentsCaseFileRelated = AreaIdDmsRa;
                    isClientRelatedStandardDms = mappingToAreaIdForDocumentsClientRelated.HasValue;
                    isCaseFileRelatedStandardDms = true;
                }
                else
                {
                    mappingToAreaIdForDocumentsClientRelated = primaryAreaMappingType == RemoteAreaMappingType.Documents
                        ? (int?)null
                        : AreaIdDmsMandant;
                    mappingToAreaIdForDocumentsCaseFileRelated = primaryAreaMappingType == RemoteAreaMappingType.Documents
                        ? AreaIdDmsRa
                        : (int?)null;
                    isClientRelatedStandardDms = primaryAreaMappingType == RemoteAreaMappingType.Cases;
                    isCaseFileRelatedStandardDms = primaryAreaMappingType == RemoteAreaMappingType.Documents;
                }

                // Both sides start disabled; UpdateAreaMappingEnabledAndVisible sets the real
                // Enabled and Visible values later in the same run.
                var documentsClientRelated = CreateAreaMappingChoice(RemoteAreaMappingType.Documents,
                    areaClassic, mappingToAreaIdForDocumentsClientRelated, isClientRelatedStandardDms);

                var documentsCaseFileRelated = CreateAreaMappingChoice(RemoteAreaMappingType.Cases,
                    areaClassic, mappingToAreaIdForDocumentsCaseFileRelated, isCaseFileRelatedStandardDms);

                return new RemoteAreaMapping
                {
                    AreaDmsClassic = areaClassic.Guid,
                    AreaDmsClassicId = areaClassic.Id,
                    PrimaryMapping = primaryAreaMappingType,
                    DocumentsClientRelated = documentsClientRelated,
                    DocumentsCaseFileRelated = documentsCaseFileRelated
                };
            }
        }

        /// <summary>
        /// Same result as the generic branch of CreateDefaultMappingForArea: no primary target, and
        /// the secondary side on DMS id 1 or 33 marked as standard.
        /// </summary>
        private static RemoteAreaMapping CreateDefaultMappingForMittelstand(RemoteAreaClassic areaClassic, 
            RemoteAreaMappingType primaryAreaMappingType)
        {
            int? mappingToAreaIdForDocumentsClientRelated = primaryAreaMappingType == RemoteAreaMappingType.Documents
                ? (int?)null
                : AreaIdDmsMandant;
            int? mappingToAreaIdForDocumentsCaseFileRelated = primaryAreaMappingType == RemoteAreaMappingType.Documents
                ? AreaIdDmsRa
                : (int?)null;

            bool isClientRelatedStandardDms = primaryAreaMappingType == RemoteAreaMappingType.Cases;
            bool isCaseFileRelatedStandardDms = primaryAreaMappingType == RemoteAreaMappingType.Documents;

            var documentsClientRelated = CreateAreaMappingChoice(RemoteAreaMappingType.Documents,
                areaClassic, mappingToAreaIdForDocumentsClientRelated, isClientRelatedStandardDms);

            var documentsCaseFileRelated = CreateAreaMappingChoice(RemoteAreaMappingType.Cases,
                areaClassic, mappingToAreaIdForDocumentsCaseFileRelated, isCaseFileRelatedStandardDms);

            return new RemoteAreaMapping
            {
                AreaDmsClassic = areaClassic.Guid,
                AreaDmsClassicId = areaClassic.Id,
                PrimaryMapping = primaryAreaMappingType,
                DocumentsClientRelated = documentsClientRelated,
                DocumentsCaseFileRelated = documentsCaseFileRelated
            };
        }

        /// <summary>
        /// Each of these name checks ignores the area id and matches the whole name against an
        /// alias list, case-insensitively in the current culture.
        /// </summary>
        private bool IsStandardAreaNameStb(RemoteArea areaClassic)
        {
            return AreaNamesClassicStb.Any(x => string.Compare(areaClassic.Name, x, StringComparison.CurrentCultureIgnoreCase) == 0);
        }

        private bool IsStandardAreaNameKanzlei(RemoteArea areaClassic)
        {
            return AreaNamesClassicKanzlei.Any(x => string.Compare(areaClassic.Name, x, StringComparison.CurrentCultureIgnoreCase) == 0);
        }
        
        private bool IsStandardAreaNameRa(RemoteArea areaClassic)
        {
            return AreaNamesClassicRa.Any(x => string.Compare(areaClassic.Name, x, StringComparison.CurrentCultureIgnoreCase) == 0);
        }
        
        private bool IsStandardAreaNameWp(RemoteArea areaClassic)
        {
            return AreaNamesClassicWp.Any(x => string.Compare(areaClassic.Name, x, StringComparison.CurrentCultureIgnoreCase) == 0);
        }

        private bool IsStandardAreaNameBo(RemoteArea areaClassic)
        {
            return AreaNamesClassicBo.Any(x => string.Compare(areaClassic.Name, x, StringComparison.CurrentCultureIgnoreCase) == 0);
        }

        /// <summary>
        /// Returns the id while no mapping with the given primary type already sends its
        /// client-related documents to it, otherwise null. For two classic areas "STB" and
        /// "Mandant", both Documents-primary, the first to be processed gets id 1 and the second
        /// gets null and then an individual area through auto-mapping.
        /// </summary>
        private int? GetAreaIdIfNotAlreadyUsed(int areaId, RemoteAreaMappingType primaryAreaMappingType)
        {
            var areaMapping = _areaMappingConfiguration.AreaMappings.FirstOrDefault(x =>
                x.PrimaryMapping == primaryAreaMappingType && x.DocumentsClientRelated.AreaDms == areaId);

            return areaMapping == null ? areaId : (int?)null;
        }

        /// <summary>
        /// Pure factory; Enabled is always false here and Visible is not set until
        /// UpdateAreaMappingEnabledAndVisible runs.
        /// </summary>
        private static RemoteAreaMappingChoice CreateAreaMappingChoice(RemoteAreaMappingType areaMappingType, 
            RemoteAreaClassic areaClassic, int? areaIdDms, bool isStandardAreaDms)
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.CreateAreaMappingChoice))
            {
                return new RemoteAreaMappingChoice
                {
                    Type = areaMappingType,
                    AreaDmsClassic = areaClassic.Guid,
                    AreaDms = areaIdDms,
                    IsStandardAreaDms = isStandardAreaDms,
                    Enabled = false
                };
            }
        }

        /// <summary>
        /// Fills a choice that has no target with the next free individual DMS area. If the choice
        /// already has a target, or no slot is free, nothing changes and the choice stays null,
        /// which later makes the configuration invalid for a primary side.
        /// </summary>
        private void CreateAutoMapping(RemoteArea areaClassic, RemoteAreaMappingChoice areaMappingChoice)
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.CreateAutoMapping))
            {
                if (areaMappingChoice.AreaDms != null)
                {
                    return;
                }

                var individualAreaDms = GetNextFreeIndividualArea();

                if (individualAreaDms == null)
                {
                    return;
                }

                // The slot takes the classic area's name, unless that name collides with a
                // standard or reserved DMS name; for example "Banken" becomes "Banken-2", or
                // "Banken-3" if a non-standard area is already named "banken-2".
                individualAreaDms.Name = IsStandardDmsAreaName(areaClassic.Name)
                    ? FindNextIndividualDmsAreaName(areaClassic.Name, 2)
                    : areaClassic.Name;
                individualAreaDms.Enabled = true;
                individualAreaDms.AutoGenerated = true;
                // The slot takes the type of the choice, so one created as a Documents slot can
                // become a Cases area.
                individualAreaDms.Type = areaMappingChoice.Type;

                // For a classic area that carries one of the standard classic ids the slot is
                // still named and enabled, but the choice keeps its null target.
                if (!IsStandardDmsClassicAreaId(areaClassic))
                {
                    areaMappingChoice.AreaDms = individualAreaDms.Id;
                }

                // Individual slots from CreateDefaultAreasDms are not standard, so this normally
                // clears the flag on the choice.
                areaMappingChoice.IsStandardAreaDms = individualAreaDms.IsStandardArea;
            }
        }

        /// <summary>
        /// True when the name equals, ignoring case in the current culture, the name of a standard
        /// area already in the configuration or one of the reserved default names; both sides are
        /// lower-cased before comparing.
        /// </summary>
        private bool IsStandardDmsAreaName(string dmsClassicAreaName)
        {
            var isAvailableInAreasDms = _areaMappingConfiguration.AreasDms
                .Where(areaDms => areaDms.IsStandardArea)
                .Select(areaDms => areaDms.Name.ToLower(System.Globalization.CultureInfo.CurrentCulture))
                .ToList()
                .Any(standardDmsAreaName => standardDmsAreaName.Equals(dmsClassicAreaName.ToLower(System.Globalization.CultureInfo.CurrentCulture), StringComparison.CurrentCulture));

            var isDmsDefaultArea = AreaNamesDmsDefaults.Any(standardDmsAreaName => standardDmsAreaName.ToLower(System.Globalization.CultureInfo.CurrentCulture)
                .Equals(dmsClassicAreaName.ToLower(System.Globalization.CultureInfo.CurrentCulture), StringComparison.CurrentCulture));
            
            return isAvailableInAreasDms || isDmsDefaultArea;
        }

        /// <summary>
        /// Tries the suffix nameDuplicates, then counts up until no non-standard DMS area has that
        /// name; it stops because the number of areas is finite. Standard areas are not checked, so
        /// a suffixed name is only compared with individual areas.
        /// </summary>
        private string FindNextIndividualDmsAreaName(string dmsClassicAreaName, int nameDuplicates)
        {
            var extendedDmsClassicAreaName = dmsClassicAreaName + $"-{nameDuplicates}";

            if (_areaMappingConfiguration.AreasDms.Where(areaDms => !areaDms.IsStandardArea).Any(areaDms => areaDms.Name.ToLower(System.Globalization.CultureInfo.CurrentCulture)
                .Equals(extendedDmsClassicAreaName.ToLower(System.Globalization.CultureInfo.CurrentCulture), StringComparison.CurrentCulture)))
            {
                return FindNextIndividualDmsAreaName(dmsClassicAreaName, nameDuplicates + 1);
            }

            return extendedDmsClassicAreaName;
        }

        /// <summary>
        /// Looks at the id only, ignoring the name: with the Anwalt licence ids 1, 2, 33 and 51
        /// qualify, without it 1, 2 and 51. An area with id 2 and any name passes, unlike
        /// IsStandardDmsClassicArea, which also needs the name; the Bo flag plays no part.
        /// </summary>
        private bool IsStandardDmsClassicAreaId(RemoteArea areaClassic)
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.IsStandardDmsClassicAreaId))
            {
                // There are no standard DMS areas for Mittelstand
                if (_isMittelstand)
                {
                    return false;
                }

                return areaClassic.Id == AreaIdClassicStb
                       || areaClassic.Id == AreaIdClassicKanzlei
                       || (_isAnwaltLicenseAvailable && areaClassic.Id == AreaIdClassicRa) ||
                       areaClassic.Id == AreaIdClassicWp;
            }
        }

        private RemoteAreaDms GetNextFreeIndividualArea()
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.GetNextFreeIndividualArea))
            {
                foreach (var areaDms in _areaMappingConfiguration.AreasDms)
                {
                    if (areaDms.IsStandardArea)
                    {
                        continue;
                    }

                    if (!areaDms.Enabled || !IsAreaDmsUsedOrExistingInDmsClassic(areaDms))
                    {
                        return areaDms;
                    }
                }

                return null;
            }
        }

        private bool IsAreaDmsUsedOrExistingInDmsClassic(RemoteAreaDms areaDms)
        {
            if (!areaDms.AutoGenerated)
            {
                return true;
            }

            var isAreaDmsUsed = IsAreaDmsUsed(areaDms);
            // The name test here is an exact, case-sensitive comparison, unlike the culture-aware
            // comparisons used for names elsewhere.
            var existsAreaDmsClassicWithTheSameName =
                _areaMappingConfiguration.AreasDmsClassic.FirstOrDefault(x => x.Name == areaDms.Name) != null;

            return isAreaDmsUsed || existsAreaDmsClassicWithTheSameName;
        }

        /// <summary>
        /// An area counts as used when any mapping sends documents of either kind to its id.
        /// </summary>
        private bool IsAreaDmsUsed(RemoteAreaDms areaDms)
        {
            return _areaMappingConfiguration.AreaMappings.FirstOrDefault(x =>
                x.DocumentsClientRelated.AreaDms == areaDms.Id 
                || x.DocumentsCaseFileRelated.AreaDms == areaDms.Id) != null;
        }

        /// <summary>
        /// Precedence: with the licence a standard RA area is Cases; any name from the STB, Kanzlei
        /// or WP lists is Documents; otherwise the counts decide. Examples: 3 client-related to 7
        /// case-file-related gives Cases, 0 to 0 gives Documents, and 5 to 5 gives Cases because
        /// the client count must be strictly greater. Without the licence the case-file count was
        /// set to 0, so the result is always Documents.
        /// </summary>
        private RemoteAreaMappingType GetPrimaryAreaMappingType(RemoteAreaClassic areaClassic)
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.GetPrimaryAreaMappingType))
            {
                // If license is not available, all documents must be handled as client related
                if (_isAnwaltLicenseAvailable && IsStandardAreaRa(areaClassic))
                {
                    return RemoteAreaMappingType.Cases;
                }

                if (IsStandardAreaNameStb(areaClassic) || IsStandardAreaNameKanzlei(areaClassic) || IsStandardAreaNameWp(areaClassic))
                {
                    return RemoteAreaMappingType.Documents;
                }

                return areaClassic.DocumentCountClientRelated > areaClassic.DocumentCountCaseFileRelated 
                       || (areaClassic.DocumentCountClientRelated == 0 && areaClassic.DocumentCountCaseFileRelated == 0)
                    ? RemoteAreaMappingType.Documents
                    : RemoteAreaMappingType.Cases;
            }
        }

        /// <summary>
        /// True for id 33 passing the full standard test, or for any area whose name is in the RA
        /// list whatever its id.
        /// </summary>
        private bool IsStandardAreaRa(RemoteAreaClassic areaClassic)
        {
            return (areaClassic.Id == AreaIdClassicRa && IsStandardDmsClassicArea(areaClassic))
                   || IsStandardAreaNameRa(areaClassic);
        }

        /// <summary>
        /// Standard classic areas keep their mapping unchanged. For any other area whose primary
        /// type has changed, the old mapping is removed and a new default one is built and
        /// auto-mapped, so targets the user set for that area are replaced.
        /// </summary>
        private RemoteAreaMapping UpdatePrimaryAreaMappingType(RemoteAreaMapping areaMapping, RemoteAreaMappingType primaryAreaMappingType, RemoteAreaClassic areaClassic)
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.UpdatePrimaryAreaMappingType))
            {
                if (IsStandardDmsClassicArea(areaClassic))
                {
                    return areaMapping;
                }

                if (areaMapping.PrimaryMapping != primaryAreaMappingType)
                {
                    _areaMappingConfiguration.AreaMappings.Remove(areaMapping);
                    areaMapping = CreateDefaultMappingForAreaAndDoAutoMapping(areaClassic, primaryAreaMappingType);
                }

                areaMapping.PrimaryMapping = primaryAreaMappingType;

                return areaMapping;
            }
        }

        /// <summary>
        /// For non-standard areas the secondary side is reset on every run to DMS id 33 (case-file)
        /// or 1 (client-related), so edits to the secondary side do not survive an update.
        /// </summary>
        private void UpdateSecondaryAreaMapping(RemoteAreaMapping areaMapping, RemoteAreaMappingType primaryAreaMappingType, RemoteArea area)
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.UpdateSecondaryAreaMapping))
            {
                if (IsStandardDmsClassicArea(area))
                {
                    return;
                }

                if (primaryAreaMappingType == RemoteAreaMappingType.Documents)
                {
                    areaMapping.DocumentsCaseFileRelated.AreaDms = SecondaryAreaIdDmsCaseFileRelated;
                    areaMapping.DocumentsCaseFileRelated.IsStandardAreaDms = true;
                }
                else
                {
                    areaMapping.DocumentsClientRelated.AreaDms = SecondaryAreaIdDmsClientRelated;
                    areaMapping.DocumentsClientRelated.IsStandardAreaDms = true;
                }
            }
        }

        /// <summary>
        /// A side is enabled for editing when it has no target yet, or when it is the primary side
        /// of an area that carries a standard classic id but fails the full id-plus-name test. For
        /// example an area with id 1 named "Belege" keeps its Documents side editable even after it
        /// has a target.
        /// </summary>
        private void UpdateAreaMappingEnabledAndVisible(RemoteAreaMappingChoice areaMappingChoice, 
            RemoteAreaMappingType primaryAreaMappingType, RemoteAreaClassic areaClassic)
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.UpdateAreaMappingEnabledAndVisible))
            {
                areaMappingChoice.Enabled = !areaMappingChoice.AreaDms.HasValue
                                            || (!IsStandardDmsClassicArea(areaClassic) && IsStandardDmsClassicAreaId(areaClassic) && primaryAreaMappingType == areaMappingChoice.Type);

                areaMappingChoice.Visible = GetVisible(areaMappingChoice, primaryAreaMappingType, areaClassic);
            }
        }

        /// <summary>
        /// The primary side is always visible. The client-related side of a Cases-primary area is
        /// hidden unless the area has a standard classic id. Any other side is shown only if the
        /// area holds documents of that kind, so a Documents-primary area with no case-file
        /// documents has its case-file side hidden.
        /// </summary>
        private bool GetVisible(RemoteAreaMappingChoice areaMappingChoice, RemoteAreaMappingType primaryAreaMappingType,
            RemoteAreaClassic areaClassic)
        {
            if (primaryAreaMappingType == areaMappingChoice.Type)
            {
                return true;
            }

            if (primaryAreaMappingType == RemoteAreaMappingType.Cases
                && areaMappingChoice.Type == RemoteAreaMappingType.Documents
                && !IsStandardDmsClassicAreaId(areaClassic))
            {
                return false;
            }

            return areaMappingChoice.Type == RemoteAreaMappingType.Documents
                ? areaClassic.DocumentCountClientRelated > 0
                : areaClassic.DocumentCountCaseFileRelated > 0;
        }

        /// <summary>
        /// Builds the DMS area list used when the configuration has none. Outside the Bo edition it
        /// has the standard areas 1, 40 and 51 for Documents and 33 for Cases, plus disabled
        /// individual slots 61 to 64 (Documents) and 65 to 68 (Cases). The Bo edition has only area
        /// 1, named like the Bo classic area, plus the same slots. The list order decides which
        /// slot GetNextFreeIndividualArea hands out first.
        /// </summary>
        private RemoteAreaDmsCollection CreateDefaultAreasDms()
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.CreateDefaultAreasDms))
            {
                if (!_isBo)
                {
                    return new RemoteAreaDmsCollection
                    {
                        // Standard area DMS for documents client-related
                        new RemoteAreaDms
                        {
                            Id = AreaIdDmsMandant,
                            Name = "Mandanten",
                            Enabled = true,
                            IsStandardArea = true,
                            Type = RemoteAreaMappingType.Documents,
                        },
                        // Standard area DMS for documents client-related
                        new RemoteAreaDms
                        {
                            Id = AreaIdDmsKanzlei,
                            Name = "Kanzlei",
                            Enabled = true,
                            IsStandardArea = true,
                            Type = RemoteAreaMappingType.Documents
                        },
                        // Standard area DMS for documents client-related
                        new RemoteAreaDms
                        {
                            Id = AreaIdDmsWp,
                            Name = "Wirtschaftsprüfung",
                            Enabled = true,
                            IsStandardArea = true,
                            Type = RemoteAreaMappingType.Documents
                        },
                        // Standard area DMS for documents client-related
                        new RemoteAreaDms
                        {
                            Id = AreaIdDmsInd1,
                            Name = "Individueller Bereich 1",
                            BrvName = "Individueller Bereich 1",
                            Enabled = false,
                            Type = RemoteAreaMappingType.Documents
                        },
                        // Standard area DMS for documents client-related
                        new RemoteAreaDms
                        {
                            Id = AreaIdDmsInd2,
                            Name = "Individueller Bereich 2",
                            BrvName = "Individueller Bereich 2",
                            Enabled = false,
                            Type = RemoteAreaMappingType.Documents
                        },
                        // Standard area DMS for documents client-related
                        new RemoteAreaDms
                        {
                            Id = AreaIdDmsInd3,
                            Name = "Individueller Bereich 3",
                            BrvName = "Individueller Bereich 3",
                            Enabled = false,
                            Type = RemoteAreaMappingType.Documents
                        },                        
                        // Standard area DMS for documents client-related
                        new RemoteAreaDms
                        {
                            Id = AreaIdDmsInd4,
                            Name = "Individueller Bereich 4",
                            BrvName = "Individueller Bereich 4",
                            Enabled = false,
                            Type = RemoteAreaMappingType.Documents
                        },
                        // Standard area DMS for documents case-file-related
                        new RemoteAreaDms
                        {
                            Id = AreaIdDmsRa,
                            Name = "Akten",
                            Enabled = true,
                            IsStandardArea = true,
                            Type = RemoteAreaMappingType.Cases
                        },
                        // Standard area DMS for documents case-file-related
                        new RemoteAreaDms
                        {
                            Id = AreaIdDmsInd5,
                            Name = "Individueller Bereich 5",
                            BrvName = "Individueller Bereich 5",
                            Enabled = false,
                            Type = RemoteAreaMappingType.Cases
                        },
                        // Standard area DMS for documents case-file-related
                        new RemoteAreaDms
                        {
                            Id = AreaIdDmsInd6,
                            Name = "Individueller Bereich 6",
                            BrvName = "Individueller Bereich 6",
                            Enabled = false,
                            Type = RemoteAreaMappingType.Cases
                        },
                        // Standard area DMS for documents case-file-related
                        new RemoteAreaDms
                        {
                            Id = AreaIdDmsInd7,
                            Name = "Individueller Bereich 7",
                            BrvName = "Individueller Bereich 7",
                            Enabled = false,
                            Type = RemoteAreaMappingType.Cases
                        },
                        // Standard area DMS for documents case-file-related
                        new RemoteAreaDms
                        {
                            Id = AreaIdDmsInd8,
                            Name = "Individueller Bereich 8",
                            BrvName = "Individueller Bereich 8",
                            Enabled = false,
                            Type = RemoteAreaMappingType.Cases
                        }
                    };
                }

                return new RemoteAreaDmsCollection
                {
                    // Standard area DMS for documents client-related
                    new RemoteAreaDms
                    {
                        Id = AreaIdDmsMandant,
                        Name = AreaNameClassicBo,
                        Enabled = true,
                        IsStandardArea = true,
                        Type = RemoteAreaMappingType.Documents,
                    },
                    // Standard area DMS for documents client-related
                    new RemoteAreaDms
                    {
                        Id = AreaIdDmsInd1,
                        Name = "Individueller Bereich 1",
                        BrvName = "Individueller Bereich 1",
                        Enabled = false,
                        Type = RemoteAreaMappingType.Documents
                    },
                    // Standard area DMS for documents client-related
                    new RemoteAreaDms
                    {
                        Id = AreaIdDmsInd2,
                        Name = "Individueller Bereich 2",
                        BrvName = "Individueller Bereich 2",
                        Enabled = false,
                        Type = RemoteAreaMappingType.Documents
                    },
                    // Standard area DMS for documents client-related
                    new RemoteAreaDms
                    {
                        Id = AreaIdDmsInd3,
                        Name = "Individueller Bereich 3",
                        BrvName = "Individueller Bereich 3",
                        Enabled = false,
                        Type = RemoteAreaMappingType.Documents
                    },
                    // Standard area DMS for documents client-related
                    new RemoteAreaDms
                    {
                        Id = AreaIdDmsInd4,
                        Name = "Individueller Bereich 4",
                        BrvName = "Individueller Bereich 4",
                        Enabled = false,
                        Type = RemoteAreaMappingType.Documents
                    },
                    // Standard area DMS for documents case-file-related
                    new RemoteAreaDms
                    {
                        Id = AreaIdDmsInd5,
                        Name = "Individueller Bereich 5",
                        BrvName = "Individueller Bereich 5",
                        Enabled = false,
                        Type = RemoteAreaMappingType.Cases
                    },
                    // Standard area DMS for documents case-file-related
                    new RemoteAreaDms
                    {
                        Id = AreaIdDmsInd6,
                        Name = "Individueller Bereich 6",
                        BrvName = "Individueller Bereich 6",
                        Enabled = false,
                        Type = RemoteAreaMappingType.Cases
                    },
                    // Standard area DMS for documents case-file-related
                    new RemoteAreaDms
                    {
                        Id = AreaIdDmsInd7,
                        Name = "Individueller Bereich 7",
                        BrvName = "Individueller Bereich 7",
                        Enabled = false,
                        Type = RemoteAreaMappingType.Cases
                    },
                    // Standard area DMS for documents case-file-related
                    new RemoteAreaDms
                    {
                        Id = AreaIdDmsInd8,
                        Name = "Individueller Bereich 8",
                        BrvName = "Individueller Bereich 8",
                        Enabled = false,
                        Type = RemoteAreaMappingType.Cases
                    }
                };
            }
        }

        /// <summary>
        /// Removes stored classic areas that the inspection no longer reports, matched on id and
        /// name, together with the mappings that point to them by Guid. The lists are built before
        /// removing so the collections are not changed while they are being enumerated.
        /// </summary>
        private void RemoveNotExistingAreasAndMappings()
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.RemoveNotExistingAreasAndMappings))
            {
                var areasToRemove = _areaMappingConfiguration.AreasDmsClassic.Where(x =>
                    _newAreasDmsClassic.FirstOrDefault(y => y.Id == x.Id && y.Name == x.Name) == null).ToList();

                foreach (var area in areasToRemove)
                {
                    _areaMappingConfiguration.AreasDmsClassic.Remove(area);
                }

                var mappingsToRemove =
                    _areaMappingConfiguration.AreaMappings.Where(x => areasToRemove.FirstOrDefault(y => y.Guid == x.AreaDmsClassic) != null).ToList();

                foreach (var areaMapping in mappingsToRemove)
                {                    
                    _areaMappingConfiguration.AreaMappings.Remove(areaMapping);
                }
            }
        }

        private void DisableUnusedIndividualAreas()
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.DisableUnusedIndividualAreas))
            {
                foreach (var areaDms in _areaMappingConfiguration.AreasDms)
                {
                    if (!areaDms.IsStandardArea && !IsAreaDmsUsedOrExistingInDmsClassic(areaDms))
                    {
                        areaDms.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure no two mappings send their primary-side documents to the same DMS area. The
        /// first mapping in list order keeps the target and later ones are reset to null, which
        /// makes the configuration invalid until the user picks another area. For example two
        /// Documents-primary mappings both pointing to 61: the first keeps 61, the second loses it.
        /// Secondary sides are not checked.
        /// </summary>
        private void RemoveInvalidAreaMappings()
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.RemoveInvalidAreaMappings))
            {
                IList<int> mappedClientRelatedAreas = new List<int>();
                IList<int> mappedCaseFileRelatedAreas = new List<int>();

                foreach (var areaMapping in _areaMappingConfiguration.AreaMappings)
                {
                    if (areaMapping.PrimaryMapping == RemoteAreaMappingType.Documents)
                    {
                        if (areaMapping.DocumentsClientRelated.AreaDms != null 
                            && mappedClientRelatedAreas.Contains(areaMapping.DocumentsClientRelated.AreaDms.Value))
                        {
                            areaMapping.DocumentsClientRelated.AreaDms = null;
                            areaMapping.DocumentsClientRelated.IsStandardAreaDms = false;
                        }
                    }

                    if (areaMapping.PrimaryMapping == RemoteAreaMappingType.Cases)
                    {
                        if (areaMapping.DocumentsCaseFileRelated.AreaDms != null
                            && mappedCaseFileRelatedAreas.Contains(areaMapping.DocumentsCaseFileRelated.AreaDms.Value))
                        {
                            areaMapping.DocumentsCaseFileRelated.AreaDms = null;
                            areaMapping.DocumentsCaseFileRelated.IsStandardAreaDms = false;
                        }
                    }

                    // A target is recorded only after the duplicate check, and only if it
                    // survived, so the first mapping of each target is never cleared.
                    if (areaMapping.PrimaryMapping == RemoteAreaMappingType.Documents && areaMapping.DocumentsClientRelated.AreaDms != null)
                    {
                        mappedClientRelatedAreas.Add(areaMapping.DocumentsClientRelated.AreaDms.Value);
                    }
                    if (areaMapping.PrimaryMapping == RemoteAreaMappingType.Cases && areaMapping.DocumentsCaseFileRelated.AreaDms != null)
                    {
                        mappedCaseFileRelatedAreas.Add(areaMapping.DocumentsCaseFileRelated.AreaDms.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Recomputed after duplicates are cleared, so IsUsed reflects the final targets of both
        /// sides.
        /// </summary>
        private void UpdateIsUsedFlagOfAreasDms()
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.UpdateIsUsedFlagOfAreasDms))
            {
                foreach (var areaDms in _areaMappingConfiguration.AreasDms)
                {
                    areaDms.IsUsed = IsAreaDmsUsed(areaDms);
                }
            }
        }

        /// <summary>
        /// Keeps a separate case-file mapping for classic id 33 when no real mapping has that id.
        /// The target is taken from the classic area with the most case-file documents; ties keep
        /// the first area found because the comparison is strict. With counts 4, 9 and 9 the second
        /// area is chosen. It is cleared when no area has case-file documents or when that area has
        /// no mapping.
        /// </summary>
        private void UpdateSpecialCaseFileAreaMapping()
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.UpdateSpecialCaseFileAreaMapping))
            {
                if (_areaMappingConfiguration.AreaMappings.FirstOrDefault(x => x.AreaDmsClassicId == AreaIdClassicRa) != null)
                {
                    /* If the user has already mapped an area with id = AreaIdClassicRa in the 
                     * user interface, the special area mapping must be deleted. */
                    _areaMappingConfiguration.SpecialCaseFileAreaMapping = null;
                    return;
                }

                /* Get the primary area (Anwalt) with the most cases. So most new cases
                 * will be found, even if the primary area was not mapped with AnwaltId = 33. */
                RemoteAreaClassic anwaltArea = null;
                
                foreach (var areaClassic in _areaMappingConfiguration.AreasDmsClassic)
                {
                    if (areaClassic.DocumentCountCaseFileRelated > 0)
                    {
                        if (areaClassic.DocumentCountCaseFileRelated > (anwaltArea?.DocumentCountCaseFileRelated ?? 0))
                        {
                            anwaltArea = areaClassic;
                        }
                    }   
                }

                if (anwaltArea == null)
                {
                    _areaMappingConfiguration.SpecialCaseFileAreaMapping = null;
                    return;
                }

                var anwaltAreaMapping =
                    _areaMappingConfiguration.AreaMappings.FirstOrDefault(x => x.AreaDmsClassic == anwaltArea.Guid);
            
                if (anwaltAreaMapping == null)
                {
                    _areaMappingConfiguration.SpecialCaseFileAreaMapping = null;
                    return;
                }

                // A new Guid is created on every run, so this mapping's AreaDmsClassic value
                // changes with each update; only the case-file side is set, while the
                // client-related side is not assigned.
                _areaMappingConfiguration.SpecialCaseFileAreaMapping = new RemoteAreaMapping
                {
                    AreaDmsClassic = Guid.NewGuid(),
                    AreaDmsClassicId = AreaIdClassicRa,
                    PrimaryMapping = RemoteAreaMappingType.Cases,
                    DocumentsCaseFileRelated = new RemoteAreaMappingChoice
                    {
                        AreaDms = anwaltAreaMapping.DocumentsCaseFileRelated.AreaDms,
                        Enabled = true,
                        Type = RemoteAreaMappingType.Cases
                    }
                };
            }
        }

        /// <summary>
        /// Valid only when there is at least one mapping, the confirmation is checked and every
        /// mapping whose classic area still exists has a target on its primary side. Mappings whose
        /// classic area is missing are ignored, and secondary sides are not checked.
        /// </summary>
        private bool IsAreaMappingConfigurationValid()
        {
            using (DmsRecorder.RecordScope(Reasons.Part, OpCodes.AreaMappingConfigurationUpdaterModule.IsAreaMappingConfigurationValid))
            {
                if (_areaMappingConfiguration?.AreaMappings?.Any() != true || _areaMappingConfiguration.Confirmation.IsChecked == false)
                {
                    return false;
                }

                foreach (var remoteAreaMapping in _areaMappingConfiguration.AreaMappings)
                {
                    var remoteAreaClassic = _areaMappingConfiguration.AreasDmsClassic.FirstOrDefault(x => x.Guid == remoteAreaMapping.AreaDmsClassic);
                    if (remoteAreaClassic != null)
                    {
                        if (remoteAreaMapping.PrimaryMapping == RemoteAreaMappingType.Documents)
                        {
                            if (remoteAreaMapping.DocumentsClientRelated?.AreaDms == null)
                            {
                                return false;
                            }
                        }

                        if (remoteAreaMapping.PrimaryMapping == RemoteAreaMappingType.Cases)
                        {
                            if (remoteAreaMapping.DocumentsCaseFileRelated?.AreaDms == null)
                            {
                                return false;
                            }
                        }
                    }
                }

                return true;
            }
        }
    }
}
