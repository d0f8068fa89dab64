/*
 * Holds the four values a progress display binds to and refreshes them from a
 * ProgressBarConfiguration. The configuration arrives only through SetConfiguration. The display
 * properties have private setters and change only when a non-null configuration is applied.
 */
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Progress.ViewModels
{
/// <summary>
/// Represents a ViewModel for holding the data of a progress bar.
/// </summary>
public class ProgressViewModel : ViewModelBase
{
    /// <summary>
    /// Gets the configuration of the <see cref="ProgressViewModel"/>.
    /// </summary>
    public ProgressBarConfiguration ProgressBarConfiguration { get; set; }
    /// <summary>
    /// Gets the upper headline of the progress bar.
    /// </summary>
    public string TopHintText { get; private set; }
    /// <summary>
    /// Gets the number of finished work of the progress.
    /// </summary>
    public int CurrentValue { get; private set; }
    
    /// <summary>
    /// Gets the number of all tasking works of the progress.
    /// </summary>
    public int MaxValue { get; private set; }
    /// <summary>
    /// Gets the lower headline of the progress bar.
    /// </summary>
    public string BottomHintText { get; private set; }

    /// <summary>
    /// Sets the type and the title of the <see cref="ProgressViewModel"/>.
    /// </summary>
    /// <param name="progressBarConfiguration">A <see cref="ProgressBarConfiguration"/> with the information, that should be 
    /// displayed.</param>
    public void SetConfiguration(ProgressBarConfiguration progressBarConfiguration)
    {
        ProgressBarConfiguration = progressBarConfiguration;
        UpdateContent();
    }

    private void UpdateContent()
    {
        // A null configuration leaves the shown values as they were. For example, after a
        // configuration with CurrentValue 3 and MaxValue 10, passing null keeps 3 of 10 on screen
        // while ProgressBarConfiguration reads null.
        if (ProgressBarConfiguration == null)
        {
            return;
        }

        TopHintText = ProgressBarConfiguration.TopHint;
        BottomHintText = ProgressBarConfiguration.BottomHint;
        CurrentValue = ProgressBarConfiguration.CurrentValue;
        MaxValue = ProgressBarConfiguration.MaxValue;
        // The notification is raised only after all four values have been copied, so anything
        // reading the view model in response sees the complete new set.
        FirePropertyChanged(nameof(BottomHintText));
    }
}
}
