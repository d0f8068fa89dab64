/*
 * Holds the configuration last given to the waiting screen, with its text and image copied into
 * separate properties for binding.
 */
using System.Drawing;

using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Waiting.ViewModels;
/// <summary>
/// Does view stuff. View Models are the direct source of information for the views.
/// </summary>
public class WaitingViewModel : ViewModelBase
{
    /// <summary>
    /// Gets the configuration.
    /// </summary>
    public WaitingConfiguration? Configuration { get; private set; }

    /// <summary>
    /// Gets the waiting text.
    /// </summary>
    public string? WaitingText { get; private set; }

    /// <summary>
    /// Gets the waiting image.
    /// </summary>
    public Image? WaitingImage { get; private set; }

    /// <summary>
    /// Sets the waiting configuration.
    /// </summary>
    /// <param name="waitingConfiguration"></param>
    public void SetConfiguration(WaitingConfiguration? waitingConfiguration)
    {
        // A null configuration (the state cleared) clears the text and image; a change event is
        // raised for each property so bound controls pick up the new values.
        Configuration = waitingConfiguration;
        WaitingText = waitingConfiguration?.WaitingText;
        WaitingImage = waitingConfiguration?.WaitingImage;
        FirePropertyChanged(nameof(Configuration));
        FirePropertyChanged(nameof(WaitingText));
        FirePropertyChanged(nameof(WaitingImage));
    }
}
