/*
 * What the progress page shows: hints above and below the bar, the current and the maximum value.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

public class ProgressBarConfiguration
{
    public string TopHint { get; set; }

    public string BottomHint { get; set; }

    public int CurrentValue { get; set; }

    public int MaxValue { get; set; }
}
