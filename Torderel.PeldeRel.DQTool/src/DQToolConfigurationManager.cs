/*
 * The DQ host example's numeric settings, read from its appSettings (DQ.ProviderMaxCount: the most rows a drop-down
 * takes; any setting is 1000 when unset).
 */
using System.Configuration;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;

namespace Torderel.PeldeRel.DQTool.Host
{
    public class DQToolConfigurationManager : IDQToolConfigurationManager
    {
        public int GetConfigurationValue(string key)
        {
            var text = ConfigurationManager.AppSettings[key];
            return int.TryParse(text, out var value) ? value : 1000;
        }
    }
}
