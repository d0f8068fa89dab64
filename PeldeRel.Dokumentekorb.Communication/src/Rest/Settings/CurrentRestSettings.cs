/*
 * Holds the name of the environment whose REST settings SettingsHelper should load.
 */
namespace PeldeRel.Dokumentekorb.Communication.Diva2.Business.Rest.Settings
{
    public class CurrentRestSettings
    {
        public string Current {get; set; }
    }
}
