/*
 * Builds the list of access-protection confirmations the user is asked to give, merging the keys
 * that apply to this installation with the answers ConfirmationsManager already holds. The key set
 * is built once, on first use of Confirmations, from the platform flag and the migration service
 * mode. Each key maps to a visibility check, and a null check means the key is always shown.
 * GetConfirmations runs those checks on every call, so the lawyer-file key appears only once the
 * requirements report has recorded an ACL inspection with a lawyer file query rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Base.Interface.Infrastructure.Environment;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Service.Workflow
{
    [Service(typeof(IAccessProtectionWorkItem))]
    public class AccessProtectionWorkItem : WorkItemBase, IAccessProtectionWorkItem
    {
        /// <summary>
        /// Maps each confirmation key to its visibility check. It is filled lazily through
        /// Confirmations and never rebuilt, so IsBo and the service mode are read once per
        /// instance.
        /// </summary>
        private Dictionary<string, Func<bool>> _confirmations;
        private IRequirementsReportWorkItem _requirementsReportWorkItem;
        private IPlatformManager _platformManger;

        private Dictionary<string, Func<bool>> Confirmations
        {
            get { return _confirmations ??= CreateConfirmationsWithVisibleChecks(); }
        }

        private IRequirementsReportWorkItem RequirementsReportWorkItem
        {
            get { return _requirementsReportWorkItem ??= Services.Get<IRequirementsReportWorkItem>(true); }
        }

        private IPlatformManager PlatformManager
        {
            get { return _platformManger ??= Services.Get<IPlatformManager>(); }
        }

        public RemoteExtendedConfirmationsCollection GetConfirmations()
        {
            using (DmsRecorder.RecordScope(HintsWorkItemModule.GetHints))
            {
                RemoteExtendedConfirmationsCollection confirmations = ConfirmationsManager.GetConfirmations();
                RemoteExtendedConfirmationsCollection conf = new RemoteExtendedConfirmationsCollection();
                foreach (KeyValuePair<string, Func<bool>> keyValuePairConfirmation in Confirmations)
                {
                    // A key whose check returns false is left out of the result entirely.
                    if (keyValuePairConfirmation.Value == null || keyValuePairConfirmation.Value.Invoke())
                    {
                        // A stored answer is reused by matching on its key. Stored confirmations
                        // whose key is not in the current set are not returned.
                        var confirmation = confirmations.FirstOrDefault(x => x.Key == keyValuePairConfirmation.Key);
                        var confToAdd = new RemoteExtendedConfirmation()
                        {
                            Key = keyValuePairConfirmation.Key
                        };
                        // With no stored answer, the entry carries only its key and goes out with
                        // the default checked state, timestamp and user.
                        if (confirmation != null)
                        {
                            confToAdd.IsChecked = confirmation.IsChecked;
                            confToAdd.Timestamp = confirmation.Timestamp;
                            confToAdd.UserId = confirmation.UserId;
                        }

                        conf.Add(confToAdd);
                    }
                }

                return conf;
            }
        }

        private Dictionary<string, Func<bool>> CreateConfirmationsWithVisibleChecks()
        {
            using (DmsRecorder.RecordScope(HintsWorkItemModule.CreateHintsWithVisibleChecks))
            {
                Dictionary<string, Func<bool>> result = new Dictionary<string, Func<bool>>()
                {
                    { "IsAccessProtectionConfigured", null },
                    { "IsClientProtectionConfigured", null }
                };

                if (!PlatformManager.IsBo)
                {
                    result.Add("IsDocumentProtectionConfigured", null);
                }

                IMigrationSettingsManager migrationSettingsManager =
                    Services.Get<IMigrationSettingsManager>(true);
                // The service mode is queried separately for each branch. StandaloneServer adds
                // the lawyer-file key with a live check, BusinessOnline adds the export transfer
                // folder key, and any other mode adds neither.
                if (migrationSettingsManager.GetServiceMode() == RemoteServiceMode.StandaloneServer)
                {
                    result.Add("IsLawyerFileProtectionConfigured", CheckForLawyerFiles);
                }

                if (migrationSettingsManager.GetServiceMode() == RemoteServiceMode.BusinessOnline)
                {
                    result.Add("IsExportTransferFolderProtectionConfigured", null);
                }

                return result;
            }
        }

        private bool CheckForLawyerFiles()
        {
            // Depends on the requirements report having run already. With no "AclRights" entry
            // among its last inspections, the lawyer-file confirmation stays hidden.
            if (!RequirementsReportWorkItem.LastExecutedInspections.TryGetValue("AclRights",
                out RemoteInspection remoteInspection))
            {
                return false;
            }

            // Only an ACL-rights inspection with a non-null rule list counts, and a single
            // LawyerFileQuery entry is enough to make the confirmation visible.
            if (remoteInspection is RemoteInspectionAclRights { AclRules: not null } remoteInspectionAclRights)
            {
                return remoteInspectionAclRights.AclRules.Any(x =>
                    x.Type is RemoteAclEntryType.LawyerFileQuery);
            }

            return false;
        }
    }
}
