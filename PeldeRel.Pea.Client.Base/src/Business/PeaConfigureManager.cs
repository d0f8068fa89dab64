/*
 * Stores and reads the analysis time window, which callers give in weeks and the configuration
 * keeps in days, and reads whether matching data should start. The diagnostic service is taken
 * from the injected client helper on first use and cached.
 */
using System;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Recognition;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.Client.Base.Business
{
    [Service(typeof(IPeaConfigureManager))]
    public class PeaConfigureManager : IPeaConfigureManager
    {
        private readonly IClientHelper clientHelper;
        private IDiagnosticServices diagnosticServices;

        private IDiagnosticServices DiagnosticServices
        {
            get
            {
                if (clientHelper != null &&
                    diagnosticServices == null)
                {
                    diagnosticServices = clientHelper.GetDiagnosticService();
                }
                return diagnosticServices;
            }
        }

        [InjectionConstructor]
        public PeaConfigureManager([ServiceDependency] IClientHelper clientHelper)
        {
            this.clientHelper = clientHelper;
        }

        /// <summary>
        /// Weeks in, days stored: "4" is saved as "28". Any exception, from a non-numeric input to
        /// the store call itself, ends in false.
        /// </summary>
        public bool SetTimeSpan(string timeSpan)
        {
            try
            {
                var value = Convert.ToInt32(timeSpan) * 7;
                return DiagnosticServices.SetConfigDictionaryValue(
                    ConfigDictionaryKey.TimeSpan,
                    Convert.ToString(value));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string GetTimeSpan()
        {
            var value = string.Empty;
            if (DiagnosticServices != null)
            {
                value = DiagnosticServices.GetConfigDictionaryValue(ConfigDictionaryKey.TimeSpan);
            }

            if (!string.IsNullOrEmpty(value))
            {
                // Integer division turns days back into weeks: "28" gives "4", and a stored "30"
                // also gives "4".
                return Convert.ToString(Convert.ToInt32(value) / 7);
            }

            return string.Empty;
        }

        public string GetStartDate(string timeSpan)
        {
            if (string.IsNullOrEmpty(timeSpan))
            {
                return string.Empty;
            }
            var weekBefore = Convert.ToInt32(timeSpan);
            // Counts back whole weeks plus one more day from today: "2" gives a start date 15 days
            // before today, formatted with literal dots.
            var startDate = DateTime.Now.Date.AddDays(-weekBefore * 7 - 1);

            return startDate.ToString("dd.MM.yyyy");
        }

        public bool ShouldStartMatchingData()
        {
            if (DiagnosticServices == null)
            {
                return true;
            }

            var shouldStart = DiagnosticServices.GetConfigDictionaryValue(ConfigDictionaryKey.StartMatchingData);
            // Only a stored "false", in any letter case, stops the start; a missing service, an
            // empty value or any other text gives true.
            return string.Compare(shouldStart, "false", StringComparison.OrdinalIgnoreCase) != 0;
        }
    }
}
