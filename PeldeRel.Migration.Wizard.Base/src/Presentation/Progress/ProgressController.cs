/*
 * Connects the shared state entry for the progress configuration to a single ProgressViewModel.
 * Whenever that state entry changes, the new value is delivered on the UI thread and pushed into
 * the view model, which the view has bound its controls to.
 */
using System;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Presentation.Progress.ViewModels;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Progress
{
/// <summary>
/// Controls the actions for the <see cref="ProgressViewModel"/> and serves its ViewModel.
/// </summary>
public class ProgressController : Controller
{
    /// <summary>
    /// Created on first access, so the view and the state updates always share the same instance.
    /// </summary>
    private ProgressViewModel _progressViewModel;
    /// <summary>
    /// Gets the <see cref="ProgressViewModel"/> that should be used.
    /// </summary>
    public ProgressViewModel ProgressViewModel => _progressViewModel ?? (_progressViewModel = new ProgressViewModel());

    /// <summary>
    /// Gets the <see cref="ProgressBarConfiguration"/> that should be shown or null if not configured.
    /// </summary>
    [State("PeldeRel.Migration.Wizard.Presentation.Base.StateKeys.ProgressView.Configuration")]
    public ProgressBarConfiguration Configuration 
    { 
        get => ProgressViewModel.ProgressBarConfiguration; 
        set => ProgressViewModel.SetConfiguration(value);
    }

    /// <summary>
    /// Called when configuration in the state is changed.
    /// </summary>
    /// <param name="sender">The sender as an object.</param>
    /// <param name="args">The <see cref="ProgressBarConfiguration"/>.</param>
    [StateChanged("PeldeRel.Migration.Wizard.Presentation.Base.StateKeys.ProgressView.Configuration", ThreadOption.UserInterface)]
    public void OnConfigurationChanged(
        object sender,
        StateChangedEventArgs args)
    {
        // The as cast turns a missing or differently typed state value into null. The view model
        // then stores null but keeps the texts and values it showed before.
        Configuration = args?.NewValue as ProgressBarConfiguration;
    }
}
}
