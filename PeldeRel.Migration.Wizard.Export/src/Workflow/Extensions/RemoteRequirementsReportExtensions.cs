/*
 * Turns the service's requirements report into the wizard's report objects. The top-level
 * conversion copies scalar fields and hands each collection to its own converter, and each
 * inspection is dispatched on its runtime subtype to build the matching state object. ACL rule
 * inspections carry their rules as a GZip-compressed list written by BinaryFormatter. That list is
 * unpacked first and then mapped, and the binder at the end limits which types the deserialization
 * may produce. Most converters return an empty list for null input, so screens can iterate the
 * results without null checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Torderel.Framework.Extensions;
using PeldeRel.Migration.ServiceContracts;
using MissingAclRightsEntry = PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.MissingAclRightsEntry;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
   public static class RemoteRequirementsReportExtensions
   {
      /// <summary>
      /// Only the remote requirements report is guarded, so a null there throws through Guard; null
      /// nested collections become empty lists in the helpers below.
      /// </summary>
      public static RequirementsReport ConvertToRequirementsReport(this RemoteRequirementsReport remoteRemoteRequirementsReport,
                                                                   RemoteDataQualityReport remoteDataQualityReport)
      {
         Guard.ArgumentNotNull(remoteRemoteRequirementsReport, "remoteRemoteRequirementsReport");

         return new RequirementsReport
         {
            ReadOnlyMode = remoteRemoteRequirementsReport.ReadOnlyMode.ConvertEnum<RemoteReadOnlyMode, ReadOnlyMode>(),
            AllRequirementsFulfilled = remoteRemoteRequirementsReport.AllRequirementsFulfilled,
            State = remoteRemoteRequirementsReport.State.ConvertEnum<RemoteRequirementsState, RequirementsState>(),
            Progress = remoteRemoteRequirementsReport.Progress,
            Hints = ConvertToHintsList(remoteRemoteRequirementsReport.Hints),
            Inspections = ConvertToInspectionList(remoteRemoteRequirementsReport.Inspections),
            AccessProtectionConfirmations = RemotePostMigrationReportExtension.ConvertToConfirmationsList(remoteRemoteRequirementsReport.AccessProtectionConfirmations),
            DoNotShowInformationForAccessProtectionAgain = remoteRemoteRequirementsReport.DoNotShowInformationForAccessProtectionAgain.ConvertToExtendedConfirmationState()
         };
      }

      /// <summary>
      /// Each remote hint becomes an ExtendedConfirmationState held as its ConfirmationState base,
      /// keeping key, user, check state and timestamp, in enumeration order. A null collection
      /// gives an empty list.
      /// </summary>
      public static IList<ConfirmationState> ConvertToHintsList(this RemoteExtendedConfirmationsCollection remoteExtendedHintsCollection)
      {
         var hints = new List<ConfirmationState>();
         if (remoteExtendedHintsCollection == null)
            return hints;

         foreach (RemoteExtendedConfirmation remoteExtendedConfirmation in remoteExtendedHintsCollection)
         {
            ConfirmationState extendedConfirmationState = new ExtendedConfirmationState
            {
               Key = remoteExtendedConfirmation.Key,
               UserId = remoteExtendedConfirmation.UserId,
               IsChecked = remoteExtendedConfirmation.IsChecked,
               Timestamp = remoteExtendedConfirmation.Timestamp
            };
            hints.Add(extendedConfirmationState);
         }
         return hints;
      }

      /// <summary>
      /// A null collection yields an empty list. A null entry inside the collection is added as
      /// null, because ConvertToInspectionState returns null for it.
      /// </summary>
      public static IList<InspectionState> ConvertToInspectionList(this RemoteInspectionsCollection remoteInspectionsCollection)
      {
         var inspections = new List<InspectionState>();

         if (remoteInspectionsCollection == null)
            return inspections;

         foreach (RemoteInspection remoteInspection in remoteInspectionsCollection)
         {
            InspectionState inspection = ConvertToInspectionState(remoteInspection);
            inspections.Add(inspection);
         }

         return inspections;
      }

      /// <summary>
      /// Subtypes are tested in the order written and the first match wins. An unrecognised subtype
      /// falls back to a plain InspectionState, so it still carries its common fields. Key, result,
      /// action configurations and the collapsed flag are then set on whichever object was built.
      /// </summary>
      public static InspectionState ConvertToInspectionState(this RemoteInspection remoteInspection)
      {
         if (remoteInspection == null)
            return null;

         InspectionState inspection;
         if (remoteInspection as RemoteInspectionDiskSpace != null)
         {
            var remoteDiskSpaceInspection = remoteInspection as RemoteInspectionDiskSpace;
            inspection = new InspectionDiskSpaceState
            {
               DiskName = remoteDiskSpaceInspection.DiskName,
               CurrentUsedDiskSpace = remoteDiskSpaceInspection.CurrentUsedDiskSpace,
               FinishedUsedDiskSpace = remoteDiskSpaceInspection.FinishedUsedDiskSpace,
               TotalDiskSpace = remoteDiskSpaceInspection.TotalDiskSpace
            };
         }
         else if (remoteInspection as RemoteInspectionMissingAcls != null)
         {
            var remoteMissingAclRightsInspection = remoteInspection as RemoteInspectionMissingAcls;
            inspection = new InspectionMissingAclRightsState()
            {
               MissingAclRightsEntries = ConvertToMissingAclRightsEntries(remoteMissingAclRightsInspection.MissingAclEntries),
            };
         }
         else if (remoteInspection as RemoteInspectionDefectMedia != null)
         {
            var remoteInspectionDefectMedia = remoteInspection as RemoteInspectionDefectMedia;
            inspection = new InspectionDefectMediaState()
            {
               DefectMedias = remoteInspectionDefectMedia.DefectMedias
            };
         }
         else if (remoteInspection as RemoteInspectionDataPath != null)
         {
            var inspectionDataPath = remoteInspection as RemoteInspectionDataPath;
            inspection = new InspectionDataPathState()
            {
               VariableActionText = inspectionDataPath.VariableActionText,
            };
         }
         else if (remoteInspection as RemoteInspectionCheckAclGroups != null)
         {
            var remoteInspectionCheckAclGroups = remoteInspection as RemoteInspectionCheckAclGroups;
            inspection = new InspectionCheckAclGroups()
            {
               AclGroups = ConvertToAclGroupMemberList(remoteInspectionCheckAclGroups.AclGroups)
            };
         }
         else if (remoteInspection as RemoteInspectionAclRights != null)
         {
            var remoteInspectionAclRights = remoteInspection as RemoteInspectionAclRights;

            // The rules arrive only in compressed form, so they are unpacked into a fresh object
            // and its AclRules are mapped.
            RemoteInspectionAclRights decompressInspectionAclRights = remoteInspectionAclRights.DecompressAclRights();

            inspection = new InspectionCheckAclRights()
            {
               AclRules = ConvertToAclEntryList(decompressInspectionAclRights.AclRules)
            };
         }
         else
         {
            inspection = new InspectionState();
         }

         // Common fields come from the original remote inspection, not from the decompressed copy,
         // which holds only the rules.
         inspection.Key = remoteInspection.Key;
         inspection.Result = remoteInspection.Result.ConvertEnum<RemoteInspectionResult, InspectionResult>();
         inspection.ActionConfigurations = ConvertToActionConfigurations(remoteInspection.ActionConfigurations);
         inspection.Collapsed = remoteInspection.Collapsed;
         return inspection;
      }

      /// <summary>
      /// Returns a new RemoteInspectionAclRights holding only the decompressed rules; no other
      /// field of the input is copied. Null compressed data, or a payload that is not a
      /// List&lt;RemoteAclEntryTransfer&gt;, returns it with no rules added. Corrupt GZip data, or
      /// a type the binder refuses, throws out of the deserializer instead.
      /// </summary>
      public static RemoteInspectionAclRights DecompressAclRights(this RemoteInspectionAclRights remoteInspectionAclRights)
      {
         Guard.ArgumentNotNull(remoteInspectionAclRights, nameof(remoteInspectionAclRights));

         var decompressInspectionAclRights = new RemoteInspectionAclRights();
         if (remoteInspectionAclRights.CompressedBytesData == null)
            return decompressInspectionAclRights;

         if (!(DecompressByteArrayToObject(remoteInspectionAclRights.CompressedBytesData) is List<RemoteAclEntryTransfer> gizpedAclRights))
            return decompressInspectionAclRights;

         foreach (RemoteAclEntryTransfer aclEntry in gizpedAclRights)
         {
            decompressInspectionAclRights.AclRules.Add(new RemoteAclEntry()
            {
                  AclMember = aclEntry.AclMember,
                  AclRights = aclEntry.AclRights,
                  AdditionalInfos = aclEntry.AdditionalInfos,
                  Description = aclEntry.Description,
                  DestBrvDomain = aclEntry.DestBrvDomain,
                  DestDmsDomain = aclEntry.DestDmsDomain,
                  IsDomainChanger = aclEntry.IsDomainChanger,
                  Name = aclEntry.Name,
                  Rule = aclEntry.Rule,
                  Type = aclEntry.Type
            });
         }

         return decompressInspectionAclRights;
      }

      /// <summary>
      /// The binder is set before Deserialize, so every type named in the stream goes through its
      /// checks. Only the first serialized object in the decompressed stream is read, and both
      /// streams are disposed when the method returns.
      /// </summary>
      private static object DecompressByteArrayToObject(byte[] data)
      {
         using var dataStream = new MemoryStream(data);
         using var gZipStream = new GZipStream(dataStream, CompressionMode.Decompress);

         var binaryFormatter = new BinaryFormatter
         {
            Binder = new RemoteAclEntryTransferBinder()
         };

         return binaryFormatter.Deserialize(gZipStream);

      }

      /// <summary>
      /// The input list is enumerated directly, so it must not be null. The destination domain
      /// fields and the domain-changer flag of RemoteAclEntry are not carried into AclEntry.
      /// </summary>
      public static IList<AclEntry> ConvertToAclEntryList(this IList<RemoteAclEntry> remoteAclEntries)
      {
         IList<AclEntry> aclRules = new List<AclEntry>();

         foreach (RemoteAclEntry remoteAclEntry in remoteAclEntries)
         {
            var aclRule = new AclEntry()
            {
               Name = remoteAclEntry.Name,
               Type = remoteAclEntry.Type.ConvertEnum<RemoteAclEntryType, AclEntryType>(),
               Description = remoteAclEntry.Description,
               Rule = remoteAclEntry.Rule,
               AclMember = remoteAclEntry.AclMember,
               AclRights = remoteAclEntry.AclRights,
               AdditionalInfos = remoteAclEntry.AdditionalInfos
            };

            aclRules.Add(aclRule);
         }

         return aclRules;
      }

      /// <summary>
      /// Unlike the neighbouring converters, a null collection throws through Guard instead of
      /// giving an empty list. The member display and full names land in GroupMember's DisplayName
      /// and FullName.
      /// </summary>
      public static IList<GroupMember> ConvertToGroupMemberList(this RemoteGroupMembersCollection remoteGroupMembers)
      {
         Guard.ArgumentNotNull(remoteGroupMembers, nameof(remoteGroupMembers));

         IList<GroupMember> groupMemberList = new List<GroupMember>();
         foreach (RemoteGroupMember remoteGroupMember in remoteGroupMembers)
         {
            var groupMember = new GroupMember
            {
               GroupName = remoteGroupMember.GroupName,
               DisplayName = remoteGroupMember.MemberDisplayName,
               FullName = remoteGroupMember.MemberFullName,
               MemberType = remoteGroupMember.MemberType
            };

            groupMemberList.Add(groupMember);
         }

         return groupMemberList;
      }

      /// <summary>
      /// A null list gives an empty result; otherwise each entry's ACL name and documents are
      /// copied in order.
      /// </summary>
      public static IList<MissingAclRightsEntry> ConvertToMissingAclRightsEntries(this IList<RemoteMissingAclRightsEntry> remoteMissingAclRightsEntries)
      {
         IList<MissingAclRightsEntry> missingAclRightsEntries = new List<MissingAclRightsEntry>();

         if (remoteMissingAclRightsEntries == null)
            return missingAclRightsEntries;

         foreach (RemoteMissingAclRightsEntry remoteAclRightsEntry in remoteMissingAclRightsEntries)
         {
            var missingAclRightsEntry = new MissingAclRightsEntry
            {
               AclName = remoteAclRightsEntry.AclName,
               Documents = remoteAclRightsEntry.Documents
            };
            missingAclRightsEntries.Add(missingAclRightsEntry);
         }
         return missingAclRightsEntries;
      }

      /// <summary>
      /// A null list gives an empty read-only result.
      /// </summary>
      public static IReadOnlyList<AclGroupMember> ConvertToAclGroupMemberList(this IList<GroupMember> groupMembers)
      {
         var aclGroupMemberList = new List<AclGroupMember>();

         if (groupMembers == null)
            return aclGroupMemberList;

         foreach (GroupMember groupMember in groupMembers)
         {
            var aclGroupMember = new AclGroupMember
            {
               DisplayName = groupMember.DisplayName,
               FullName = groupMember.FullName,
               GroupName = groupMember.GroupName,
               MemberType = groupMember.MemberType
            };
            aclGroupMemberList.Add(aclGroupMember);
         }

         return aclGroupMemberList;
      }

      /// <summary>
      /// The collection is enumerated directly, so every inspection passed to
      /// ConvertToInspectionState must carry a non-null action configuration collection.
      /// </summary>
      private static IList<InspectionActionConfiguration> ConvertToActionConfigurations(this RemoteInspectionActionConfigurationCollection remoteInspectionActionConfigurationCollection)
      {
         IList<InspectionActionConfiguration> actionConfigurations = new List<InspectionActionConfiguration>();

         foreach (RemoteInspectionActionConfiguration remoteInspectionActionConfiguration in remoteInspectionActionConfigurationCollection)
         {
            var actionConfiguration = new InspectionActionConfiguration()
            {
               Key = remoteInspectionActionConfiguration.Key,
               Visible = remoteInspectionActionConfiguration.Visible,
               Parameter = remoteInspectionActionConfiguration.Parameter
            };
            actionConfigurations.Add(actionConfiguration);
         }

         return actionConfigurations;
      }
   }

   /// <summary>
   /// Gates BinaryFormatter type resolution for the ACL payload. The assembly must be the service
   /// contracts assembly or the one that defines List&lt;T&gt;, and the resolved type must pass
   /// IsAllowedType. Anything else throws SerializationException, which aborts Deserialize.
   /// </summary>
   public sealed class RemoteAclEntryTransferBinder : SerializationBinder
   {
      public override Type BindToType(string assemblyName, string typeName)
      {
         // Simple assembly names are compared case-insensitively, so version, culture and key
         // token in the stream play no part in this first check.
         string assemblySimpleName = new AssemblyName(assemblyName).Name;
         if (!string.Equals(assemblySimpleName, typeof(RemoteAclEntryTransfer).Assembly.GetName().Name, StringComparison.OrdinalIgnoreCase) &&
             !string.Equals(assemblySimpleName, typeof(List<>).Assembly.GetName().Name, StringComparison.OrdinalIgnoreCase))
         {
            throw new SerializationException("Only PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteAclEntryTransfer is allowed");
         }

         // A type name that does not resolve in the loaded assembly gives null and is refused like
         // a disallowed type.
         Type type = Assembly.Load(assemblyName).GetType(typeName);
         if (type == null || !IsAllowedType(type))
         {
            throw new SerializationException("Only PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteAclEntryTransfer is allowed");
         }
         return type;
      }

      /// <summary>
      /// Arrays and List&lt;T&gt; are unwrapped recursively down to their element type. For
      /// example, List&lt;RemoteAclEntryTransfer&gt; unwraps to RemoteAclEntryTransfer, which is in
      /// the contracts assembly and matches the name prefix, so it passes. List&lt;string&gt;
      /// unwraps to string from another assembly and fails.
      /// </summary>
      private static bool IsAllowedType(Type type)
      {
         if (type.IsArray)
            return IsAllowedType(type.GetElementType());

         if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            return IsAllowedType(type.GetGenericArguments()[0]);

         // The name prefix admits RemoteAclEntryTransfer and any other contracts type whose full
         // name begins the same way.
         return type.Assembly == typeof(RemoteAclEntryTransfer).Assembly &&
                type.FullName != null &&
                type.FullName.StartsWith("PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteAclEntry", StringComparison.Ordinal);
      }
   }
}
