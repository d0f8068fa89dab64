/*
 * Feeds a decision dialog from shared state and hands the user's clicked choice back to the
 * running workflow. A configuration written to the state key reaches the lazily created
 * DecisionDialogViewModel on the UI thread. A button click arrives in OnButtonClicked, which
 * forwards the action key and parameter to the work item this controller belongs to.
 */
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Base.Presentation.DecisionDialog.ViewModels;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Base.Presentation.DecisionDialog
{
/// <summary>
/// The <see cref="DecisionDialogController"/> serves with data needed for i.e. requesting a value.
/// </summary>
public class DecisionDialogController : Controller
{
    private DecisionDialogViewModel _decisionDialogViewModel;

    /// <summary>
    /// Null when the work item does not implement IActionHandler. In that case OnButtonClicked
    /// fails with a NullReferenceException when it calls ExecuteAction.
    /// </summary>
    private IActionHandler ActionHandler => WorkItem as IActionHandler;

    /// <summary>
    /// Gets the <see cref="DecisionDialogViewModel"/> that should be used.
    /// </summary>
    public DecisionDialogViewModel DecisionDialogViewModel => _decisionDialogViewModel ?? (_decisionDialogViewModel = new DecisionDialogViewModel());

    /// <summary>
    /// Gets the configuration for the decision-dialog.
    /// </summary>
    [State("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.DecisionDialogView.Configuration")]
    public DecisionDialogConfiguration DecisionDialogConfiguration
    {
        get => DecisionDialogViewModel.DecisionDialogConfiguration;
        set => DecisionDialogViewModel.SetDecisionDialogConfiguration(value);
    }

    /// <summary>
    /// Called when configuration in the state is changed.
    /// </summary>
    /// <param name="sender">The sender as an object.</param>
    /// <param name="args">The <see cref="DecisionDialogConfiguration"/>.</param>
    [StateChanged("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.DecisionDialogView.Configuration", ThreadOption.UserInterface)]
    public void OnDecisionDialogConfigurationChanged(
        object sender,
        StateChangedEventArgs args)
    {
        // The as cast turns a missing or differently typed state value into null, which is passed
        // on to SetDecisionDialogConfiguration unchanged.
        DecisionDialogConfiguration = args?.NewValue as DecisionDialogConfiguration;
    }

    /// <summary>
    /// Called, when an <see cref="SharedEvents.ActionClicked"/> is fired.
    /// The <see cref="DecisionDialogController"/> reacts to the button that is clicked.
    /// </summary>
    /// <param name="sender">The sender of the <see cref="IPresentationAction"/>.</param>
    /// <param name="e">The calleback of the <see cref="IPresentationAction"/>.</param>
    public void OnButtonClicked(object sender, ActionClickedEventArgs e)
    {
        Guard.ArgumentNotNull(e, nameof(e));
        // Key and Parameter are forwarded as they come. Deciding what the chosen action means is
        // left to the work item.
        ActionHandler.ExecuteAction(e.Key, e.Parameter);
    }
}
}
