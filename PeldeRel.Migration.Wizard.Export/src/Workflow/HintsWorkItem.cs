/*
 * Feeds the hints view with two state entries. The hints content from ITextsManager is loaded once
 * at build-up. The current requirements report is replaced on every change, after the base change
 * handler has run.
 */
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Work item that contains the presentation logic for hints.
    /// </summary>
    public class HintsWorkItem : SmartPartWorkItemBase
    {
        #region Fields

        private ITextsManager _textsManager;
        #endregion

        #region Properties

        /// <summary>
        /// Resolved on first access and cached in the field.
        /// </summary>
        private ITextsManager TextsManager => _textsManager ?? (_textsManager = Services.Get<ITextsManager>(true));

        /// <summary>
        /// Gets the smart part key.
        /// </summary>
        /// <value>
        /// The smart part key.
        /// </value>
        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.HintsView";
        #endregion

        /// <inheritdoc />
        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            base.OnRequirementsReportChanged(requirementsReport);

            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.HintsView.RequirementsReport"] = requirementsReport;
        }

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            // The hints content is read only here; later report changes update just the report
            // entry.
            SubscribeToReportChanges<RequirementsReport>(RequirementsReportWorkItem);

            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.HintsView.HintsContent"] = TextsManager.GetHintsContent();
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.HintsView.RequirementsReport"] = RequirementsReportWorkItem.Report;
        }
    }
}
