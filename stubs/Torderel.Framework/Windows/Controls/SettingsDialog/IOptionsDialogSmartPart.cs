// Stand-in for the vendor framework's options-dialog page contract: the dialog asks the page whether its input is valid.
namespace Torderel.Framework.Windows.Controls.SettingsDialog
{
    public interface IOptionsDialogSmartPart
    {
        bool ValidateSettings();
    }
}
