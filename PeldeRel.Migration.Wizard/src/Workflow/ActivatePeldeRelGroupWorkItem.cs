/*
 * Shows a modal dialog listing the workstations whose entry in the activation report has one given
 * activation state, with a headline and instruction text picked for that state. ShowDialog first
 * stores the configuration in State, then creates an SDI workspace, hooks its close event and
 * shows the smart part as a modal window. While the dialog is open, UpdateMachineStates passes
 * changed machine states on as actions. However the window closes, OnSmartPartClosed unhooks the
 * event, removes the workspace and disposes this work item, so each instance serves one dialog
 * only.
 */
namespace PeldeRel.Migration.Wizard.Workflow
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Interface.Workflow;
    using PeldeRel.Migration.Wizard.Workflow.Implementation.Actions;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// Work item for managing the activate DMS group smart part.
    /// </summary>
    public class ActivatePeldeRelGroupWorkItem : SmartPartWorkItemBase, IActivatePeldeRelGroupWorkItemHandler
    {
        #region Fields

        /// <summary>
        /// Resolved lazily through the properties below on first use, then cached for the lifetime
        /// of the work item.
        /// </summary>
        private IWorkspaceManager _workspaceManager;
        private IResourceDataManager _resourceDataManager;

        /// <summary>
        /// Set only by ShowDialog. CloseDialog and OnSmartPartClosed rely on it, so ShowDialog must
        /// run before either of them; until then _workspace is null.
        /// </summary>
        private IWorkspace _workspace;

        #endregion Fields

        #region Properties

        #region Services

        private IWorkspaceManager WorkspaceManager => _workspaceManager ??= Services.Get<IWorkspaceManager>(true);
        private IResourceDataManager ResourceDataManager => _resourceDataManager ??= Services.Get<IResourceDataManager>(true);
        #endregion Services

        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelGroupView";

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows the activate DMS group dialog with all machine states in the given activation state.
        /// </summary>
        /// <param name="activationState">The corresponding activation state for shown machine states.</param>
        public void ShowDialog(ActivationState activationState)
        {
            // The configuration goes into State before the workspace exists and before the smart
            // part is shown, so it is already in place when the view appears.
            State["PeldeRel.Migration.Wizard.Presentation.StateKeys.ActivatePeldeRelGroupView.Configuration"] = CreateConfiguration(activationState);

            // The work item itself is passed as owner, and OnSmartPartClosed removes the workspace
            // with the same owner.
            _workspace = WorkspaceManager.AddNewWorkspace(
                "PeldeRel.Migration.WorkspaceKeys.ActivatePeldeRelGroup",
                "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace",
                this);

            // Hooked before Show so the handler is in place however the modal window gets closed.
            _workspace.SmartPartClosed += OnSmartPartClosed;
            _workspace.Show(SmartPart!.PlatformObject!, CreateWindowSmartPartInfo());
        }

        /// <summary>
        /// Update machine states in the group view.
        /// </summary>
        /// <param name="statesToUpdate">The <see cref="IDictionary{TKey,TValue}"/> with card access numbers and states to update</param>
        public void UpdateMachineStates(IDictionary<string, string> statesToUpdate)
        {
            // A null dictionary throws; an empty dictionary runs no action.
            Guard.ArgumentNotNull(statesToUpdate, nameof(statesToUpdate));

            foreach (var item in statesToUpdate)
            {
                // Each pair is dispatched as its own action, with the state string as the second
                // argument and the card access number as the third. Two numbers with the same
                // state therefore still produce two calls.
                ActionHandlerWorkItem.ExecuteAction(
                    this,
                    item.Value,
                    item.Key);
            }
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void CloseDialog()
        {
            // Closing raises SmartPartClosed, whose handler removes the workspace and disposes
            // this work item, so nothing should be called on this instance afterwards.
            _workspace.Close(SmartPart!);
        }

        private void OnSmartPartClosed(object sender, WorkspaceEventArgs e)
        {
            // Unhooked first so the handler runs only once and the workspace keeps no reference to
            // the disposed work item.
            _workspace.SmartPartClosed -= OnSmartPartClosed;
            WorkspaceManager.RemoveWorkspace(_workspace, this);
            Dispose();
        }

        /// <summary>
        /// Creates the window smart part info.
        /// </summary>
        /// <returns>The window smart part info.</returns>
        private ISmartPartInfo CreateWindowSmartPartInfo()
        {
            // The window is modal, kept out of the taskbar and centred over its parent, and it
            // cannot shrink below 740 by 515 pixels.
            var smartPartInfo = new WindowSmartPartInfo
                                {
                                    Title = ResourceDataManager.Get<string>("ActivateDmsGroupWindowTitle", "PeldeRel.Migration.Wizard.Resources"),
                                    MinimumSize = new Size(740, 515),
                                    Modal = true,
                                    ShowInTaskbar = false,
                                    StartPosition = FormStartPosition.CenterParent
                                };

            return smartPartInfo;
        }

        /// <summary>
        /// Creates the configuration for this dialog.
        /// </summary>
        /// <param name="activationState">The corresponding activation state for shown machine states in the group view.</param>
        private ActivatePeldeRelGroupConfiguration CreateConfiguration(ActivationState activationState)
        {
            // Where is deferred, so the filter over the report's machine states runs each time the
            // list is enumerated. It reflects the report at that moment, not at the time the
            // dialog opened. For ActivationState.Manual, only machines in the Manual state are
            // listed.
            return new ActivatePeldeRelGroupConfiguration
                   {
                       HeadlineText = GetHeadlineText(activationState),
                       InstructionText = GetInstructionText(activationState),
                       MachineActivationStates = ActivationReportWorkItem.Report.MachineActivationStates.Where(x => x.State == activationState)
                   };
        }

        /// <summary>
        /// Gets the summary headline text for the given activation state.
        /// </summary>
        /// <param name="activationState">State of the activation.</param>
        /// <returns>The related headline.</returns>
        private string GetHeadlineText(ActivationState activationState)
        {
            // Error, Finished, Ignored and Manual each have their own resource text; any other
            // state, such as Running, gives an empty headline. For example, Finished maps to the
            // success headline.
            switch (activationState)
            {
                case ActivationState.Error:
                    return ResourceDataManager.Get<string>("ActivateDmsGroupHeadlineErrorText", "PeldeRel.Migration.Wizard.Resources");

                case ActivationState.Finished:
                    return ResourceDataManager.Get<string>("ActivateDmsGroupHeadlineSuccessText", "PeldeRel.Migration.Wizard.Resources");

                case ActivationState.Ignored:
                    return ResourceDataManager.Get<string>("ActivateDmsGroupHeadlineIgnoredText", "PeldeRel.Migration.Wizard.Resources");

                case ActivationState.Manual:
                    return ResourceDataManager.Get<string>("ActivateDmsGroupHeadlineManualText", "PeldeRel.Migration.Wizard.Resources");

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the instruction text for the given activation state.
        /// </summary>
        /// <param name="activationState">State of the activation.</param>
        /// <returns>The related instruction.</returns>
        private string GetInstructionText(ActivationState activationState)
        {
            // Uses the same mapping as the headline but with the instruction resources; unmapped
            // states give an empty instruction.
            switch (activationState)
            {
                case ActivationState.Error:
                    return ResourceDataManager.Get<string>("ActivateDmsGroupInstructionErrorText", "PeldeRel.Migration.Wizard.Resources");

                case ActivationState.Finished:
                    return ResourceDataManager.Get<string>("ActivateDmsGroupInstructionSuccessText", "PeldeRel.Migration.Wizard.Resources");

                case ActivationState.Ignored:
                    return ResourceDataManager.Get<string>("ActivateDmsGroupInstructionIgnoredText", "PeldeRel.Migration.Wizard.Resources");

                case ActivationState.Manual:
                    return ResourceDataManager.Get<string>("ActivateDmsGroupInstructionManualText", "PeldeRel.Migration.Wizard.Resources");

                default:
                    return string.Empty;
            }
        }

        #endregion Methods
    }
}
