/*
 * Links the waiting screen's configuration in shared state to a lazily created WaitingViewModel. A
 * state change arrives on the UI thread, is cast to WaitingConfiguration and is handed to the view
 * model, which copies out its text and image.
 */
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Presentation.Waiting.ViewModels;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Waiting;

/// <summary>
/// Controller of <see cref="WaitingView"/>
/// </summary>
public class WaitingController : Controller
{
    private WaitingViewModel _waitingViewModel;
    /// <summary>
    /// Gets the waiting view model.
    /// </summary>
    public WaitingViewModel WaitingViewModel
    {
        get => _waitingViewModel ??= new WaitingViewModel();
    }

    /// <summary>
    /// Gets or sets the waiting configuration.
    /// </summary>
    [State("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.WaitingView.Configuration")]
    public WaitingConfiguration? WaitingConfiguration
    {
        get => WaitingViewModel.Configuration;
        set => WaitingViewModel.SetConfiguration(value);
    }

    /// <summary>
    /// Called when waiting configuration changed.
    /// </summary>
    [StateChanged("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.WaitingView.Configuration", ThreadOption.UserInterface)]
    public void OnMigrationReportChanged(object? sender, StateChangedEventArgs? args)
    {
        // Any value that is not a WaitingConfiguration, and a missing args, becomes null through
        // the null-conditional access and the as cast before it reaches SetConfiguration.
        WaitingConfiguration = args?.NewValue as WaitingConfiguration;
    }
}
