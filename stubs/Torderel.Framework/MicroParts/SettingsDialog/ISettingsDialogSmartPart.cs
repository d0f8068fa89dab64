// Stand-in for the vendor framework's settings-dialog page contract: the dialog asks each page to save, reset or discard
// its settings; OptionsSettings is the settings object behind the page (null when none).
namespace Torderel.Framework.MicroParts.SettingsDialog
{
    using Torderel.Framework.SettingsModel;

    public interface ISettingsDialogSmartPart
    {
        ISettings OptionsSettings { get; }

        void DiscardSettings();

        void ResetSettings();

        void SaveSettings();
    }
}
