/*
 * Reads the converter host's appSettings (EnableXmlTransformer, FixedXmlTransformerLoad,
 * XmlTransformerHostAssembly).
 */
using System.Configuration;
using Torderel.DocumentViewer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.ConverterService.Extensions
{
    public static class ConverterServiceAppSettings
    {
        /// <summary>
        /// Gives null when the key is missing from appSettings; a key set to an empty value gives
        /// "".
        /// </summary>
        public static string Read(string key)
        {
            using (var traceScope = new TraceScope(ConverterServicesAppSettingsModule.Read, $"key: {key}"))
            {
                var value = ConfigurationManager.AppSettings[key];
                traceScope.Done();
                return value;
            }
        }

        /// <summary>
        /// True for any key that is present, even one with an empty value; false only when the key
        /// is missing, and value is then null.
        /// </summary>
        public static bool TryRead(string key, out string value)
        {
            value = Read(key);
            return value != null;
        }
    }
}
