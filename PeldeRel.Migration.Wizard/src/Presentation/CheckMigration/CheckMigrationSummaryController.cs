/*
 * Connects the check-migration summary view to its view model and to the work item's actions. The
 * check report travels through shared state: when the state key changes, the handler writes the
 * new value into the CheckMigrationReport property, and that property's setter hands it to the
 * lazily created view model. Link clicks and the missing-documents button perform no work
 * themselves; they pass action names to the work item, which must implement IActionHandler.
 */
using System;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Presentation.CheckMigration.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.Windows.Controls.Components.WaitProgress;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.CheckMigration
{
    /// <summary>
    /// Represents the controller of the migration summary view
    /// </summary>
    public class CheckMigrationSummaryController : Controller
    {
        #region Private Properties

        /// <summary>
        /// Gets the IActionHandler in work item.
        /// </summary>
        /// <value>
        /// The IActionHandler in work item.
        /// </value>
        private IActionHandler ActionHandler
        {
            // Precondition: the work item must implement IActionHandler; otherwise this as-cast
            // yields null, and both click handlers below throw on their ExecuteAction call.
            get { return this.WorkItem as IActionHandler; }
        }

        #endregion Private Properties

        #region private fields

        /// <summary>
        /// A check migration summary view model.
        /// </summary>
        private CheckMigrationSummaryViewModel _checkMigrationSummaryViewModel;

        #endregion private fields

        #region Public Injected Properties

        /// <summary>Gets or sets the resource data manager.</summary>
        /// <value>The resource data manager.</value>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        #endregion Public Injected Properties

        #region public Properties

        /// <summary>
        /// Gets the check migration summary view model.
        /// </summary>
        /// <value>
        /// The check migration summary view model.
        /// </value>
        public CheckMigrationSummaryViewModel CheckMigrationSummaryViewModel
        {
            get
            {
                // Created on first access, so ResourceDataManager must already be injected by
                // then; the instance captured at that moment is kept even if the property is
                // replaced later.
                return _checkMigrationSummaryViewModel ??
                       (_checkMigrationSummaryViewModel = new CheckMigrationSummaryViewModel(this.ResourceDataManager));
            }
        }

        /// <summary>
        /// Gets or sets the check migration report.
        /// </summary>
        /// <value>
        /// The check migration report.
        /// </value>
        [State("PeldeRel.Migration.Wizard.Presentation.StateKeys.CheckMigrationSummaryView.CheckMigrationReport")]
        public CheckMigrationReport CheckMigrationReport
        {
            get
            {
                // The state value is read back from the view model, so the controller keeps no
                // copy of its own.
                return CheckMigrationSummaryViewModel.CheckMigrationReport;
            }
            set
            {
                // Every write, including the one made by the state change handler, goes straight
                // to SetCheckMigrationReport.
                CheckMigrationSummaryViewModel.SetCheckMigrationReport(value);
            }
        }

        #endregion public Properties

        #region public Methods

        /// <summary>
        /// Called when [check migration report changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="Torderel.Framework.StateModel.StateChangedEventArgs"/> instance containing the event data.</param>
        [StateChanged("PeldeRel.Migration.Wizard.Presentation.StateKeys.CheckMigrationSummaryView.CheckMigrationReport", ThreadOption.Caller)]
        public void OnCheckMigrationReportChanged(object sender, StateChangedEventArgs args)
        {
            // A null args, or a new value of another type, becomes null through the as-cast and is
            // still passed on through the setter.
            this.CheckMigrationReport = args?.NewValue as CheckMigrationReport;
        }

        /// <summary>
        /// Handles the OnLinkClicked event of the ControlLinkLabel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkClickedEventArgs"/> instance containing the event data.</param>
        /// <exception cref="System.ArgumentNullException">e</exception>
        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Checked first, so a missing event argument throws ArgumentNullException instead of a
            // NullReferenceException on e.LinkText.
            Guard.ArgumentNotNull(e, "e");

            // The link text itself serves as the action name, and no parameter is passed; for
            // example, a link whose text is CloseDialog would run that action.
            this.ActionHandler.ExecuteAction(e.LinkText, null);
        }




        /// <summary>
        /// Called when [show error list with missing documents clicked].
        /// </summary>
        public void OnShowErrorListWithMissingDocumentsClicked(object sender, EventArgs e)
        {
            // Issued in this order: the close action comes before the action that opens the error
            // list.
            ActionHandler.ExecuteAction("CloseDialog", null);
            ActionHandler.ExecuteAction("OpenErrorListWithMissingDocuments", null);
        }

        #endregion public Methods
    }
}
