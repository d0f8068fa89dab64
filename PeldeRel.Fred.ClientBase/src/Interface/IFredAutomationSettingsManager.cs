/*
 * Contract for reading, writing and resetting the user's Fred automation settings.
 */
namespace PeldeRel.Fred.ClientBase.Interface
{
    public interface IFredAutomationSettingsManager
    {
        void WriteUserSettings();

        void ResetUserSettings();

        Business.FredAutomationSettingsWrapper UserSettings { get; }
    }
}
