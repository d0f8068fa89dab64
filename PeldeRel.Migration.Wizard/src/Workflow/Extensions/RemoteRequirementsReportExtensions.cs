/*
 * Turns the server's requirements report and data quality report, which arrive as Remote* contract
 * objects, into the wizard's screen models. ConvertToRequirementsReport is the entry point. It
 * hands each part to a dedicated converter: hints, inspections, area mapping and data quality
 * here, and access protection confirmations to RemotePostMigrationReportExtension. Inspections are
 * converted by checking their runtime subtype. The ACL rights inspection carries its rules as a
 * GZip-compressed BinaryFormatter payload, which DecompressAclRights unpacks while
 * RemoteAclEntryTransferBinder decides which type names may be resolved. The converters turn null
 * collections and parts into empty lists or default objects, so the screen models get no null
 * collections from them.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using MissingAclRightsEntry = PeldeRel.Migration.Wizard.Interface.BusinessObjects.MissingAclRightsEntry;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
    /// <summary>
    /// Extension methods for Class <see cref="RemoteRequirementsReport"/>
    /// </summary>
    public static class RemoteRequirementsReportExtensions
    {
        #region RequirementsReport

        /// <summary>
        /// Converts the <see cref="RemoteRequirementsReport"/> to a <see cref="RequirementsReport"/>.
        /// </summary>
        /// <param name="remoteRemoteRequirementsReport">RemoteRequirementsReport</param>
        /// <param name="remoteDataQualityReport">RemoteDataQualityReport</param>
        /// <returns>RequirementsReport</returns>
        public static RequirementsReport ConvertToRequirementsReport(this RemoteRequirementsReport remoteRemoteRequirementsReport,
            RemoteDataQualityReport remoteDataQualityReport)
        {
            // Only the requirements report is required. remoteDataQualityReport may be null;
            // ConvertToDataQualityReport then supplies an empty DataQualityReport.
            Guard.ArgumentNotNull(remoteRemoteRequirementsReport, nameof(remoteRemoteRequirementsReport));

            // Every nested collection goes through a converter that maps null to an empty list or
            // a default object, so the new report always has its lists and sub-reports set.
            return new RequirementsReport
            {
                ReadOnlyMode = remoteRemoteRequirementsReport.ReadOnlyMode.ConvertEnum<RemoteReadOnlyMode, ReadOnlyMode>(),
                AllRequirementsFulfilled = remoteRemoteRequirementsReport.AllRequirementsFulfilled,
                State = remoteRemoteRequirementsReport.State.ConvertEnum<RemoteRequirementsState, RequirementsState>(),
                Progress = remoteRemoteRequirementsReport.Progress,
                Hints = ConvertToHintsList(remoteRemoteRequirementsReport.Hints),
                Inspections = ConvertToInspectionList(remoteRemoteRequirementsReport.Inspections),
                AreaMappingConfiguration = ConvertToAreaMappingConfiguration(remoteRemoteRequirementsReport.AreaMappingConfiguration),
                AccessProtectionConfirmations = RemotePostMigrationReportExtension.ConvertToConfirmationsList(remoteRemoteRequirementsReport.AccessProtectionConfirmations),
                ArpImported = remoteRemoteRequirementsReport.ArpImported.ConvertToExtendedConfirmationState(),
                DoNotShowInformationForAccessProtectionAgain = remoteRemoteRequirementsReport.DoNotShowInformationForAccessProtectionAgain.ConvertToExtendedConfirmationState(),
                IsDocumentProtectionVisible = remoteRemoteRequirementsReport.IsDocumentProtectionVisible,
                IsMittelstand = remoteRemoteRequirementsReport.IsMittelstand,
                DataQualityReport = ConvertToDataQualityReport(remoteDataQualityReport)
            };
        }

        /// <summary>
        /// Converts the <see cref="RemoteExtendedConfirmationsCollection"/> to a list of <see cref="ConfirmationState"/>.
        /// </summary>
        /// <param name="remoteExtendedHintsCollection">RemoteExtendedConfirmationsCollection</param>
        /// <returns>IList with ConfirmationStates</returns>
        public static IList<ConfirmationState> ConvertToHintsList(
            this RemoteExtendedConfirmationsCollection remoteExtendedHintsCollection)
        {
            // The list is created before the null check so that a missing collection yields an
            // empty list instead of null; the other list converters below follow the same pattern.
            List<ConfirmationState> confirmationStates = new List<ConfirmationState>();

            if (remoteExtendedHintsCollection == null)
            {
                return confirmationStates;
            }

            foreach (RemoteExtendedConfirmation remoteHint in remoteExtendedHintsCollection)
            {
                confirmationStates.Add(remoteHint.ConvertToExtendedConfirmationState());
            }

            return confirmationStates;
        }

        #endregion

        #region InspectionList

        /// <summary>
        /// Converts the <see cref="RemoteInspectionsCollection"/> to a list with inspections.
        /// </summary>
        /// <param name="remoteInspectionsCollection">RemoteInspectionsCollection</param>
        /// <returns>List with inspections</returns>
        public static IList<InspectionState> ConvertToInspectionList(this RemoteInspectionsCollection remoteInspectionsCollection)
        {
            List<InspectionState> inspectionStates = new List<InspectionState>();

            if (remoteInspectionsCollection == null)
            {
                return inspectionStates;
            }

            foreach (RemoteInspection remoteInspection in remoteInspectionsCollection)
            {
                // ConvertToInspectionState returns null for a null element, so a null entry in the
                // remote collection stays a null entry in the result, in the same position.
                var inspection = ConvertToInspectionState(remoteInspection);
                inspectionStates.Add(inspection);
            }

            return inspectionStates;
        }

        /// <summary>
        /// Converts the <see cref="RemoteInspection"/> to a INspectionState.
        /// </summary>
        /// <param name="remoteInspection">RemoteInspection</param>
        /// <returns>InspectionState</returns>
        public static InspectionState ConvertToInspectionState(this RemoteInspection remoteInspection)
        {
            // Unlike the list converters, a missing single inspection maps to null, not to an
            // empty state object.
            if (remoteInspection == null)
            {
                return null;
            }

            InspectionState result;
            // The first matching type test wins, so if one remote inspection type derives from
            // another, the subtype must be tested before its base type or it would be converted as
            // the base.
            if (remoteInspection is RemoteInspectionDiskSpace inspectionDiskSpace)
            {
                result = new InspectionDiskSpaceState
                {
                    DiskName = inspectionDiskSpace.DiskName,
                    CurrentUsedDiskSpace = inspectionDiskSpace.CurrentUsedDiskSpace,
                    FinishedUsedDiskSpace = inspectionDiskSpace.FinishedUsedDiskSpace,
                    TotalDiskSpace = inspectionDiskSpace.TotalDiskSpace
                };
            }
            else if (remoteInspection is RemoteInspectionMissingAcls inspectionMissingAclRights)
            {
                result = new InspectionMissingAclRightsState
                {
                    MissingAclRightsEntries = ConvertToMissingAclRightsEntries(inspectionMissingAclRights.MissingAclEntries)
                };
            }
            else if (remoteInspection is RemoteInspectionDefectMedia inspectionDefectMedia)
            {
                result = new InspectionDefectMediaState
                {
                    DefectMedias = inspectionDefectMedia.DefectMedias
                };
            }
            else if (remoteInspection is RemoteInspectionDataPath inspectionDataPath)
            {
                result = new InspectionDataPathState
                {
                    VariableActionText = inspectionDataPath.VariableActionText
                };
            }
            else if (remoteInspection is RemoteInspectionCheckAclGroups inspectionCheckAclGroups)
            {
                result = new InspectionCheckAclGroups
                {
                    AclGroups = ConvertToAclGroupMemberList(inspectionCheckAclGroups.AclGroups)
                };
            }
            else if (remoteInspection is RemoteInspectionAclRights inspectionAclRights)
            {
                // The ACL rules are not available as a plain list. DecompressAclRights first
                // unpacks the compressed payload into a new RemoteInspectionAclRights, and its
                // AclRules are then mapped to AclEntry objects.
                result = new InspectionCheckAclRights
                {
                    AclRules = ConvertToAclEntryList(inspectionAclRights.DecompressAclRights().AclRules)
                };
            }
            else if (remoteInspection is RemoteInspectionAreasDmsClassic inspectionAreasDmsClassic)
            {
                // The valid and invalid area lists go through the same converter, and each becomes
                // an empty list when the server sends null.
                result = new InspectionAreasDmsClassic
                {
                    AreasClassic = ConvertToAreaClassicList(inspectionAreasDmsClassic.AreasClassic),
                    InvalidAreasClassic = ConvertToAreaClassicList(inspectionAreasDmsClassic.InvalidAreasClassic)
                };
            }
            else
            {
                // Any other inspection subtype falls back to a plain InspectionState that carries
                // only the common fields set below.
                result = new InspectionState();
            }

            // The common fields are assigned after the type switch, so every variant, including
            // the fallback, gets its key, result, action configurations and collapsed state.
            result.Key = remoteInspection.Key;
            result.Result = remoteInspection.Result.ConvertEnum<RemoteInspectionResult, InspectionResult>();
            result.ActionConfigurations = ConvertToActionConfigurations(remoteInspection.ActionConfigurations);
            result.Collapsed = remoteInspection.Collapsed;

            return result;
        }

        #endregion

        #region AreaMappings

        /// <summary>
        /// Converts the <see cref="RemoteAreaMappingConfiguration"/> to a <see cref="AreaMappingConfiguration"/>.
        /// </summary>
        /// <param name="remoteAreaMappingConfiguration">RemoteAreaMappingConfiguration</param>
        /// <returns>AreaMappingConfiguration</returns>
        public static AreaMappingConfiguration ConvertToAreaMappingConfiguration(this RemoteAreaMappingConfiguration remoteAreaMappingConfiguration)
        {
            // A missing configuration gives a fresh AreaMappingConfiguration with its default
            // values instead of null.
            if (remoteAreaMappingConfiguration == null)
            {
                return new AreaMappingConfiguration();
            }

            return new AreaMappingConfiguration
            {
                IsValid = remoteAreaMappingConfiguration.IsValid,
                Confirmation = remoteAreaMappingConfiguration.Confirmation.ConvertToExtendedConfirmationState(),
                AreasDmsClassic = ConvertToAreaClassicList(remoteAreaMappingConfiguration.AreasDmsClassic),
                AreasDms = ConvertToAreaDmsList(remoteAreaMappingConfiguration.AreasDms),
                AreaMappings = ConvertToAreaMappingList(remoteAreaMappingConfiguration.AreaMappings)
            };
        }

        /// <summary>
        /// Converts the <see cref="RemoteAreaClassic"/> to <see cref="AreaClassic"/>.
        /// </summary>
        /// <param name="remoteAreasClassic">RemoteAreaClassic</param>
        /// <returns>List of AreaClassic</returns>
        private static IList<AreaClassic> ConvertToAreaClassicList(this IList<RemoteAreaClassic> remoteAreasClassic)
        {
            IList<AreaClassic> result = new List<AreaClassic>();

            if (remoteAreasClassic == null)
            {
                return result;
            }

            foreach (var remoteAreaClassic in remoteAreasClassic)
            {
                // Each classic area is copied field by field, including both document counts, so
                // the screen can show how many client-related and case-file-related documents an
                // area holds.
                var areaClassic = new AreaClassic
                {
                    Guid = remoteAreaClassic.Guid,
                    Id = remoteAreaClassic.Id,
                    Name = remoteAreaClassic.Name,
                    IsStandardArea = remoteAreaClassic.IsStandardArea,
                    DocumentCountClientRelated = remoteAreaClassic.DocumentCountClientRelated,
                    DocumentCountCaseFileRelated = remoteAreaClassic.DocumentCountCaseFileRelated
                };

                result.Add(areaClassic);
            }

            return result;
        }

        /// <summary>
        /// Converts <see cref="RemoteAreaDmsCollection"/> to <see cref="IList{AreaDms}"/>.
        /// </summary>
        /// <param name="remoteAreasDms">RemoteAreaDmsCollection</param>
        /// <returns>List of AreaDms</returns>
        private static IList<AreaDms> ConvertToAreaDmsList(this RemoteAreaDmsCollection remoteAreasDms)
        {
            IList<AreaDms> areaDmsList = new List<AreaDms>();

            if (remoteAreasDms == null)
            {
                return areaDmsList;
            }

            foreach (RemoteAreaDms area in remoteAreasDms)
            {
                var areaDms = new AreaDms
                {
                    Id = area.Id,
                    Name = area.Name,
                    IsStandardArea = area.IsStandardArea,
                    BrvName = area.BrvName,
                    Enabled = area.Enabled,
                    AutoGenerated = area.AutoGenerated,
                    Type = area.Type.ConvertEnum<RemoteAreaMappingType, AreaMappingType>()
                };

                areaDmsList.Add(areaDms);
            }

            return areaDmsList;
        }

        /// <summary>
        /// Converts <see cref="RemoteAreaMapping"/> to <see cref="IList{AreaMapping}"/>.
        /// </summary>
        /// <param name="remoteAreaMappings">RemoteAreaMapping</param>
        /// <returns>List of AreaMapping</returns>
        private static IList<AreaMapping> ConvertToAreaMappingList(this IList<RemoteAreaMapping> remoteAreaMappings)
        {
            IList<AreaMapping> result = new List<AreaMapping>();

            if (remoteAreaMappings == null)
            {
                return result;
            }

            foreach (RemoteAreaMapping remoteAreaMapping in remoteAreaMappings)
            {
                // AreaDmsClassic is copied unchanged, while both document choices are converted
                // separately; a null choice becomes a disabled choice (see
                // ConvertToAreaMappingChoice).
                var areaMapping = new AreaMapping
                {
                    AreaDmsClassic = remoteAreaMapping.AreaDmsClassic,
                    PrimaryMapping = remoteAreaMapping.PrimaryMapping.ConvertEnum<RemoteAreaMappingType, AreaMappingType>(),
                    DocumentsClientRelated = remoteAreaMapping.DocumentsClientRelated.ConvertToAreaMappingChoice(),
                    DocumentsCaseFileRelated = remoteAreaMapping.DocumentsCaseFileRelated.ConvertToAreaMappingChoice()
                };

                result.Add(areaMapping);
            }

            return result;
        }

        /// <summary>
        /// Converts the <see cref="RemoteAreaMappingChoice"/> to a <see cref="AreaMappingChoice"/>.
        /// </summary>
        /// <param name="remoteAreaMappingChoice">RemoteAreaMappingChoice</param>
        /// <returns>AreaMappingChoice</returns>
        private static AreaMappingChoice ConvertToAreaMappingChoice(this RemoteAreaMappingChoice remoteAreaMappingChoice)
        {
            // A missing choice is turned into a choice with Enabled set to false and all other
            // fields at their defaults, so the screen shows it as unusable instead of failing on
            // null.
            if (remoteAreaMappingChoice == null)
            {
                return new AreaMappingChoice
                {
                    Enabled = false
                };
            }

            return new AreaMappingChoice
            {
                Type = remoteAreaMappingChoice.Type.ConvertEnum<RemoteAreaMappingType, AreaMappingType>(),
                AreaDmsClassic = remoteAreaMappingChoice.AreaDmsClassic,
                AreaDms = remoteAreaMappingChoice.AreaDms,
                IsStandardAreaDms = remoteAreaMappingChoice.IsStandardAreaDms,
                Enabled = remoteAreaMappingChoice.Enabled,
                Visible = remoteAreaMappingChoice.Visible
            };
        }

        #endregion

        #region AclRights

        /// <summary>
        /// Decompress <see cref="RemoteInspectionAclRights"/>.
        /// </summary>
        /// <param name="remoteInspectionAclRights">RemoteInspectionAclRights</param>
        /// <returns>RemoteInspectionAclRights with decompressed AclRules</returns>
        public static RemoteInspectionAclRights DecompressAclRights(this RemoteInspectionAclRights remoteInspectionAclRights)
        {
            Guard.ArgumentNotNull(remoteInspectionAclRights, nameof(remoteInspectionAclRights));
            // The input object is never changed. A new object receives the unpacked rules, and
            // only its AclRules are filled, so no other property of the input is carried over.
            RemoteInspectionAclRights result = new RemoteInspectionAclRights();
            // Without payload bytes, the result is returned with no rules added.
            if (remoteInspectionAclRights.CompressedBytesData == null)
            {
                return result;
            }
            // The `as` cast turns any deserialized object that is not a
            // List<RemoteAclEntryTransfer> into null, and the empty result is returned. A type
            // name that the binder rejects throws a SerializationException instead, and that
            // exception reaches the caller.
            var compressedRemoteInspectionAclRights = DecompressByteArrayToObject(remoteInspectionAclRights.CompressedBytesData) as List<RemoteAclEntryTransfer>;
            if (compressedRemoteInspectionAclRights == null)
            {
                return result;
            }


            foreach (var compressedRemoteAclRights in compressedRemoteInspectionAclRights)
            {
                // Each transfer entry is copied field by field into a RemoteAclEntry, which is the
                // shape ConvertToAclEntryList expects.
                result.AclRules.Add(new RemoteAclEntry()
                {
                    AclMember = compressedRemoteAclRights.AclMember,
                    AclRights = compressedRemoteAclRights.AclRights,
                    AdditionalInfos = compressedRemoteAclRights.AdditionalInfos,
                    Description = compressedRemoteAclRights.Description,
                    DestBrvDomain = compressedRemoteAclRights.DestBrvDomain,
                    DestDmsDomain = compressedRemoteAclRights.DestDmsDomain,
                    IsDomainChanger = compressedRemoteAclRights.IsDomainChanger,
                    Name = compressedRemoteAclRights.Name,
                    Rule = compressedRemoteAclRights.Rule,
                    Type = compressedRemoteAclRights.Type
                });
            }
            return result;
        }

        /// <summary>
        /// Decompress Byte[].
        /// </summary>
        /// <param name="data">Byte[]</param>
        /// <returns>Decompressed object</returns>
        private static object DecompressByteArrayToObject(byte[] data)
        {
            // Bytes flow through a MemoryStream and a GZipStream into the BinaryFormatter. Because
            // the return sits inside both using blocks, the streams are disposed only after
            // Deserialize has read the whole object graph.
            using (var input = new System.IO.MemoryStream(data))
            {
                using (var stream = new System.IO.Compression.GZipStream(input, System.IO.Compression.CompressionMode.Decompress))
                {
                    // The binder is called for every type name in the stream; any name it does not
                    // map aborts the whole deserialization.
                    return new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter()
                    {
                        Binder = new RemoteAclEntryTransferBinder()
                    }.Deserialize(stream);
                }
            }
        }
        #endregion

        #region  Aclentries
        /// <summary>
        /// Convert a list of RemoteAclEntry in a list off AclEntries.
        /// </summary>
        /// <param name="remoteAclEntries">List with remoteAclEntries</param>
        /// <returns>List of AclEntries</returns>
        public static IList<AclEntry> ConvertToAclEntryList(this IList<RemoteAclEntry> remoteAclEntries)
        {
            IList<AclEntry> result = new List<AclEntry>();

            if (remoteAclEntries == null)
            {
                return result;
            }


            foreach (RemoteAclEntry remoteAclEntry in remoteAclEntries)
            {
                // The enum type is converted; every other field is copied unchanged from the
                // remote entry.
                var areaMapping = new AclEntry
                {
                    Name = remoteAclEntry.Name,
                    Type = remoteAclEntry.Type.ConvertEnum<RemoteAclEntryType, AclEntryType>(),
                    Description = remoteAclEntry.Description,
                    Rule = remoteAclEntry.Rule,
                    AclMember = remoteAclEntry.AclMember,
                    AclRights = remoteAclEntry.AclRights,
                    AdditionalInfos = remoteAclEntry.AdditionalInfos,
                    DestBrvDomain = remoteAclEntry.DestBrvDomain,
                    DestDmsDomain = remoteAclEntry.DestDmsDomain,
                    IsDomainChanger = remoteAclEntry.IsDomainChanger
                };

                result.Add(areaMapping);
            }

            return result;
        }
        #endregion

        #region Missing AclRights

        /// <summary>
        /// Converts <see cref="IList{T}" /> of <see cref="RemoteMissingAclRightsEntry" /> to <see cref="IList{T}" /> of <see cref="MissingAclRightsEntry" />
        /// </summary>
        /// <param name="remoteMissingAclRightsEntries">List with remoteMissingAclRightsEntries</param>
        /// <returns>List of missing aclRightsEntries</returns>
        public static IList<MissingAclRightsEntry> ConvertToMissingAclRightsEntries(
            this IList<RemoteMissingAclRightsEntry> remoteMissingAclRightsEntries)
        {
            IList<MissingAclRightsEntry> result = new List<MissingAclRightsEntry>();

            if (remoteMissingAclRightsEntries == null)
            {
                return result;
            }

            foreach (RemoteMissingAclRightsEntry remoteMissingAclRightsEntry in remoteMissingAclRightsEntries)
            {
                // Each entry keeps its ACL name and the documents affected by it.
                var missingAclRightsEntry = new MissingAclRightsEntry
                {
                    AclName = remoteMissingAclRightsEntry.AclName,
                    Documents = remoteMissingAclRightsEntry.Documents
                };

                result.Add(missingAclRightsEntry);
            }

            return result;
        }
        #endregion

        #region AclGroupMembers

        /// <summary>
        /// Converts <see cref="IList{T}" /> of <see cref="GroupMember" /> into a list of <see cref="AclGroupMember" />.
        /// </summary>
        /// <param name="groupMembers">List with member of <see cref="GroupMember"/>.</param>
        /// <returns>List of member of <see cref="AclGroupMember"/></returns>
        public static IReadOnlyList<AclGroupMember> ConvertToAclGroupMemberList(this IList<GroupMember> groupMembers)
        {
            // The result is built as a List but returned as IReadOnlyList, so callers receive an
            // empty read-only list for null input.
            var result = new List<AclGroupMember>();

            if (groupMembers == null)
            {
                return result;
            }

            foreach (GroupMember groupMember in groupMembers)
            {
                var memberGroup = new AclGroupMember
                {
                    DisplayName = groupMember.DisplayName,
                    FullName = groupMember.FullName,
                    GroupName = groupMember.GroupName,
                    MemberType = groupMember.MemberType,
                };

                result.Add(memberGroup);
            }

            return result;
        }
        #endregion

        #region DataQualityReport

        /// <summary>
        /// Converts the <see cref="RemoteDataQualityReport" /> to a <see cref="DataQualityReport" />.
        /// </summary>
        /// <param name="remoteDataQualityReport">RemoteDataQualityReport</param>
        /// <returns>DataQualityReport</returns>
        private static DataQualityReport ConvertToDataQualityReport(this RemoteDataQualityReport remoteDataQualityReport)
        {
            // A missing data quality report becomes a default DataQualityReport, so
            // RequirementsReport.DataQualityReport is never null.
            if (remoteDataQualityReport == null)
            {
                return new DataQualityReport();
            }

            // All counters are taken from the server as they are; ErrorCount is not recomputed
            // from the individual category counts here.
            return new DataQualityReport
            {
                ReportUpToDate = remoteDataQualityReport.ReportUpToDate,
                LastRunUpToDate = remoteDataQualityReport.LastRunUpToDate,
                LastRun = remoteDataQualityReport.LastRun,
                ErrorCount = remoteDataQualityReport.ErrorCount,
                ImportantErrorCount = remoteDataQualityReport.ImportantErrorCount,
                StammdatenErrorCount = remoteDataQualityReport.StammdatenErrorCount,
                ArpErrorCount = remoteDataQualityReport.ArpErrorCount,
                ErledigerErrorCount = remoteDataQualityReport.ErledigerErrorCount,
                VmErrorCount = remoteDataQualityReport.VmErrorCount,
                VjErrorCount = remoteDataQualityReport.VjErrorCount,
                StatusErrorCount = remoteDataQualityReport.StatusErrorCount,
                DeletedMandantDataErrorCount = remoteDataQualityReport.DeletedMandantDataErrorCount
            };
        }
        #endregion

        #region ActionConfigurations

        /// <summary>
        /// Converts <see cref="RemoteInspectionActionConfigurationCollection" /> to <see cref="IList{T}" /> containig <see cref="InspectionActionConfiguration" />.
        /// </summary>
        /// <param name="remoteInspectionActionConfigurationCollection">RemoteInspectionActionConfigurationCollection</param>
        /// <returns>Converted list</returns>
        private static IList<InspectionActionConfiguration> ConvertToActionConfigurations(this RemoteInspectionActionConfigurationCollection remoteInspectionActionConfigurationCollection)
        {
            IList<InspectionActionConfiguration> inspectionActionConfigurations = new List<InspectionActionConfiguration>();

            foreach (RemoteInspectionActionConfiguration remoteInspectionActionConfiguration in remoteInspectionActionConfigurationCollection)
            {
                // Only Key, Visible and Parameter are carried over for each action.
                var inspectionActionConfiguration = new InspectionActionConfiguration
                {
                    Key = remoteInspectionActionConfiguration.Key,
                    Visible = remoteInspectionActionConfiguration.Visible,
                    Parameter = remoteInspectionActionConfiguration.Parameter
                };

                inspectionActionConfigurations.Add(inspectionActionConfiguration);
            }

            return inspectionActionConfigurations;
        }

        #endregion
    }

    /// <summary>
    /// Serves as the BinaryFormatter binder for the ACL payload. It maps each type name found in
    /// the stream to a Type and throws a SerializationException for every name it does not accept.
    /// </summary>
    public sealed class RemoteAclEntryTransferBinder : System.Runtime.Serialization.SerializationBinder
    {
        private static readonly Type EntryType = typeof(ServiceContracts.BusinessObjects.RemoteAclEntryTransfer);
        private static readonly Type EntryListType = typeof(List<ServiceContracts.BusinessObjects.RemoteAclEntryTransfer>);

        public override Type BindToType(string assemblyName, string typeName)
        {
            if (assemblyName != null && typeName != null)
            {
                // AssemblyName parses the full display name, and only the simple name is compared,
                // so version, culture and public key token in the stream do not affect the match.
                string requestedAssembly = new System.Reflection.AssemblyName(assemblyName).Name;

                // A generic List<T> is recorded under the assembly that defines List<T> (mscorlib
                // on .NET Framework), not under the contracts assembly. The list is therefore
                // matched by that assembly's name and by checking the exact type name text.
                if (requestedAssembly == EntryListType.Assembly.GetName().Name && IsEntryListTypeName(typeName))
                {
                    return EntryListType;
                }

                // Otherwise only non-generic types from the contracts assembly are resolved. Names
                // containing "[[" carry generic arguments and are rejected before any lookup.
                if (requestedAssembly == EntryType.Assembly.GetName().Name
                    && typeName.IndexOf("[[", StringComparison.Ordinal) < 0)
                {
                    // Passing false makes GetType return null for an unknown name instead of
                    // throwing, so unknown names reach the SerializationException below.
                    Type type = EntryType.Assembly.GetType(typeName, false);
                    // A name that does resolve but denotes a generic type is refused as well.
                    if (type != null && !type.IsGenericType)
                    {
                        return type;
                    }
                }
            }

            // This is reached on null names, foreign assemblies, unknown types, generic types and
            // any list whose argument is not RemoteAclEntryTransfer.
            throw new System.Runtime.Serialization.SerializationException("Only " + EntryType.FullName + " is allowed");
        }

        private static bool IsEntryListTypeName(string typeName)
        {
            // The prefix is the list type name up to and including the entry type's full name and
            // the simple name of its assembly, for example
            // "System.Collections.Generic.List`1[[N.RemoteAclEntryTransfer, C" when the entry
            // type's namespace is N and its assembly is named C.
            string prefix = "System.Collections.Generic.List`1[[" + EntryType.FullName + ", " + EntryType.Assembly.GetName().Name;
            // After the prefix, the next character must be ',' (assembly details follow) or ']'.
            // That rejects a longer assembly name that merely starts with C, such as "CX". No
            // further '[' may follow, and the first ']' after the prefix must be the
            // second-to-last character, ending in "]]". Together these allow exactly one generic
            // argument with no nested generics.
            return typeName.StartsWith(prefix, StringComparison.Ordinal)
                && typeName.Length > prefix.Length
                && (typeName[prefix.Length] == ',' || typeName[prefix.Length] == ']')
                && typeName.IndexOf('[', prefix.Length) < 0
                && typeName.IndexOf(']', prefix.Length) == typeName.Length - 2
                && typeName.EndsWith("]]", StringComparison.Ordinal);
        }
    }
}
