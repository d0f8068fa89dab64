/*
 * Builds on ReportBaseWorkItem for the requirements report. It supplies how a fresh report is
 * obtained and which message topic marks an update. It also forwards saving the user's
 * confirmations and the DokOrg-running query unchanged to CommunicationWorkItem.
 */
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Workitem providing the requirements report and sending confirmations.
    /// </summary>
    public class RequirementsReportWorkItem : ReportBaseWorkItem<RequirementsReport>
    {
        #region constructors

        /// <summary>
        /// Initializes an instance of the <see cref="RequirementsReportWorkItem"/> class with the specified parameters.
        /// </summary>
        /// <param name="messagingManager">Provider creating the ESDRequestMessages.</param>
        [InjectionConstructor]
        public RequirementsReportWorkItem(
            [ServiceDependency] IMessagingManager messagingManager)
            : base(messagingManager)
        { }

        #endregion

        #region public functions

        /// <summary>
        /// Sends the confirmation of inspections and hints for access protection to obtain the final requirement state.
        /// </summary>
        public void SaveConfirmation(ConfirmationState confirmationState)
        {
            // The method returns nothing, so any requirements state that results from the
            // confirmation reaches callers only through the report.
            CommunicationWorkItem.SaveConfirmation(confirmationState);
        }

        /// <summary>
        /// Finds out if DokOrg is started.
        /// </summary>
        /// <returns>True if DokOrg is started, false otherwise.</returns>
        public bool IsDokOrgStarted()
        {
            // The answer is taken straight from CommunicationWorkItem; nothing is cached here, so
            // each call queries again.
            return CommunicationWorkItem.IsDokOrgStarted();
        }

        #endregion

        #region private functions

        /// <summary>
        /// Gets the requirements status report.
        /// </summary>
        /// <returns>The requirements status report.</returns>
        protected override RequirementsReport GetReport()
        {
            // Each call asks CommunicationWorkItem for a new report; this class keeps no copy of
            // its own.
            return CommunicationWorkItem.GetRequirementsReport();
        }

        #endregion

        /// <summary>
        /// Gets the message topic of the esd update event.
        /// </summary>
        protected override string MessageTopic
        {
            get
            {
                // A fixed string that identifies requirements updates; messages under any other
                // topic do not concern this report.
                return "LAN:/torderel/dms/migration/requirements/update";
            }
        }
    }
}
