/*
 * The host's numeric settings (DQ.ProviderMaxCount: the most rows a drop-down takes before browsing is offered).
 */
namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    public interface IDQToolConfigurationManager
    {
        int GetConfigurationValue(string key);
    }
}
