/*
 * Decides which confirmable hints to show and merges each one with its stored confirmation state.
 * The hint set is chosen once per instance by service mode: export mode has one fixed hint, and
 * other modes get the migration hints. Each hint carries a visibility predicate, where null means
 * always shown. The predicates run on every GetHints call against the platform and the
 * requirements report, and stored confirmations supply the checked state, timestamp and user of
 * visible hints, matched by key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Service.Workflow
{
    [Service(typeof(IHintsWorkItem))]
    public class HintsWorkItem : WorkItemBase, IHintsWorkItem
    {
        /// <summary>
        /// Built on first access and kept for the lifetime of the instance, so a later change of
        /// service mode does not change the hint set.
        /// </summary>
        private Dictionary<string, Func<bool>> _hints;

        private IRequirementsReportWorkItem _requirementsReportWorkItem;

        private IMigrationSettingsManager _migrationSettingsManager;

        private PeldeRel.Base.Interface.Infrastructure.Environment.IPlatformManager _platformManager;

        private Dictionary<string, Func<bool>> Hints => _hints ?? (_hints = CreateHintsWithVisibleChecks());

        [SuppressMessage("Style", "IDE0009:Member access should be qualified.", Justification = "<Pending>")]
        private IRequirementsReportWorkItem RequirementsReportWorkItem =>
            _requirementsReportWorkItem ?? (_requirementsReportWorkItem = Services.Get<IRequirementsReportWorkItem>(true));

        [SuppressMessage("Style", "IDE0009:Member access should be qualified.", Justification = "<Pending>")]
        private IMigrationSettingsManager MigrationSettingsManager =>
            _migrationSettingsManager ?? (_migrationSettingsManager = Services.Get<IMigrationSettingsManager>(true));

        [SuppressMessage("Style", "IDE0009:Member access should be qualified.", Justification = "<Pending>")]
        private PeldeRel.Base.Interface.Infrastructure.Environment.IPlatformManager PlatformManager => _platformManager ?? (_platformManager = Services.Get<PeldeRel.Base.Interface.Infrastructure.Environment.IPlatformManager>(true));

        /// <summary>
        /// Returns only the visible hints, each as a new object, and a hint with no stored
        /// confirmation keeps the defaults of a new RemoteExtendedConfirmation. Example: when the
        /// report is Mittelstand, ResubmissionsBecomeTasksMittelstand is returned and
        /// ResubmissionsBecomeTasks is not.
        /// </summary>
        public RemoteExtendedConfirmationsCollection GetHints()
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessLogic, HintsWorkItemModule.GetHints, string.Empty))
            {
                var confirmations =
                    this.ConfirmationsManager.GetConfirmations();

                var activeHints = new RemoteExtendedConfirmationsCollection();

                foreach (var hint in Hints)
                {
                    // A null predicate means the hint is always visible; otherwise the predicate
                    // runs on each call and may query the requirements report again.
                    if (hint.Value == null || hint.Value())
                    {
                        // Matched by key, and when several confirmations share a key the first one
                        // wins.
                        RemoteExtendedConfirmation confirmation =
                            confirmations.FirstOrDefault(x => x.Key == hint.Key);

                        var activeHint = new RemoteExtendedConfirmation
                            { Key = hint.Key };

                        if (confirmation != null)
                        {
                            activeHint.IsChecked = confirmation.IsChecked;
                            activeHint.Timestamp = confirmation.Timestamp;
                            activeHint.UserId = confirmation.UserId;
                        }

                        activeHints.Add(activeHint);
                    }
                }

                return activeHints;
            }
        }

        private Dictionary<string, Func<bool>> CreateHintsWithVisibleChecks()
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessLogic, HintsWorkItemModule.CreateHintsWithVisibleChecks,
                       string.Empty))
            {
                return this.MigrationSettingsManager.GetServiceMode() == RemoteServiceMode.Export
                    ? CreateExportHints()
                    : CreateMigrationHints();
            }
        }

        /// <summary>
        /// The predicates split the hints by edition: some show only for Mittelstand, some only
        /// when the platform is neither Bo nor Mittelstand, and the mail hints depend on the
        /// EmaVersion inspection.
        /// </summary>
        private Dictionary<string, Func<bool>> CreateMigrationHints()
        {
            var analysisHints = new Dictionary<string, Func<bool>>
            {
                { "UserLicense", null },
                { "ResubmissionsBecomeTasks", InvisibleIfBoOrMittelstand },
                { "ResubmissionsBecomeTasksMittelstand", VisibleIfMittelstand },
                { "PeriodManagementInDmsClassic", InvisibleIfBoOrMittelstand },
                { "NotAllFieldsTransferred", VisibleIfMittelstand },
                { "NotAllFunctionsSupported", VisibleIfMittelstand },
                { "ActivatePeldeRel", null },
                { "UpdateCustomizedOfficeAndUserSettings", null },
                { "CheckDeliverySettingsFromTorderelApplications", VisibleIfKanzleiOrBo },
                { "DeliverySettingsFromTorderelApplicationsMittelstand", VisibleIfMittelstand },
                { "CheckTorderelAnwaltLicense", CheckForAnwaltLicense },
                { "AutomaticMailArchiving", CheckForEmaVersionInspection },
                { "LinkedMails", CheckForEmaVersionInspection },
                { "MigrateMails", CheckForEmaVersionInspection }
            };

            return analysisHints;
        }

        /// <summary>
        /// Export mode offers only the DeactivatePeldeRelClassic hint, and it has no visibility
        /// condition.
        /// </summary>
        private static Dictionary<string, Func<bool>> CreateExportHints()
        {
            var exportHints = new Dictionary<string, Func<bool>>
            {
                { "DeactivatePeldeRelClassic", null }
            };

            return exportHints;
        }

        /// <summary>
        /// Visible only when the last executed DocumentsWithAkte inspection exists and found data;
        /// if that inspection has not run, the hint is hidden.
        /// </summary>
        private bool CheckForAnwaltLicense()
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessLogic, HintsWorkItemModule.CheckForAnwaltLicense,
                       string.Empty))
            {
                string dataInspectionKey = "DocumentsWithAkte";

                var inspection = this.RequirementsReportWorkItem.LastExecutedInspections.TryGetValue(dataInspectionKey,
                    out var foundInspection)
                    ? foundInspection
                    : null;

                return inspection != null &&
                       inspection.Result == RemoteInspectionResult.InspectionDataFound;
            }
        }

        /// <summary>
        /// Visible whenever the requirements report contains an EmaVersion inspection, whatever its
        /// result.
        /// </summary>
        private bool CheckForEmaVersionInspection()
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessLogic, HintsWorkItemModule.CheckForEmaVersionInspection,
                       string.Empty))
            {
                return this.RequirementsReportWorkItem.GetRequirementsReport().Inspections.Any(x => x.Key == "EmaVersion");
            }
        }

        /// <summary>
        /// True whenever the report is not Mittelstand, which makes it the exact complement of
        /// VisibleIfMittelstand.
        /// </summary>
        private bool VisibleIfKanzleiOrBo()
        {
            return !this.VisibleIfMittelstand();
        }

        private bool VisibleIfMittelstand()
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessLogic, HintsWorkItemModule.CheckForMittelstand, string.Empty))
            {
                return this.RequirementsReportWorkItem.GetRequirementsReport().IsMittelstand;
            }
        }

        /// <summary>
        /// Visible only when the platform is not Bo and the report is not Mittelstand; the Bo check
        /// comes first, and when it is true the report is never fetched.
        /// </summary>
        private bool InvisibleIfBoOrMittelstand()
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessLogic, HintsWorkItemModule.CheckForBoOrMittelstand,
                       string.Empty))
            {
                return !(PlatformManager.IsBo || this.RequirementsReportWorkItem.GetRequirementsReport().IsMittelstand);
            }
        }
    }
}
