/*
 * Supplies the requirements report for the wizard through ReportBaseWorkItem, passing it the
 * messaging manager and the LAN topic given by MessageTopic. GetReport fetches the report from the
 * backend communication work item. The confirmation and DokOrg calls go straight through to that
 * same work item, and this class keeps no state of its own.
 */
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Wizard.Workflow
{
    /// <summary>
    ///     Implements the <see cref="ReportBaseWorkItem{T}" /> for the <see cref="RequirementsReport" />.
    /// </summary>
    public class RequirementsReportWorkItem : ReportBaseWorkItem<RequirementsReport>
    {
        #region Properties

        /// <summary>
        ///     Gets the LAN MessageTopic.
        /// </summary>
        protected override string MessageTopic => "LAN:/torderel/dms/migration/requirements/update";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="RequirementsReportWorkItem" /> class with a Messaging-Manager.
        /// </summary>
        /// <param name="messagingManager"></param>
        [InjectionConstructor]
        public RequirementsReportWorkItem([ServiceDependency] IMessagingManager messagingManager)
            : base(messagingManager)
        {
        }

        #endregion

        #region Methods

        public void SaveConfirmation(ConfirmationState confirmationState)
        {
            // Passes the confirmation on unchanged; nothing is stored or checked here.
            CommunicationWorkItem.SaveConfirmation(confirmationState);
        }

        public bool IsDokOrgStarted()
        {
            // Asks the backend on every call; the answer is not cached.
            return CommunicationWorkItem.IsDokOrgStarted();
        }

        /// <summary>
        ///     Checks the backend, if there are changes to the <see cref="RequirementsReport" />.
        /// </summary>
        protected override RequirementsReport GetReport()
        {
            // Each call returns whatever report the communication work item provides; this class
            // keeps no copy.
            return CommunicationWorkItem.GetRequirementsReport();
        }

        #endregion
    }
}
