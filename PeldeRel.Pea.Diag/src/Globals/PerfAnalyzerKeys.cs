/*
 * Builds measurement keys by joining prefixes, so DdaConfig.SetValue resolves to
 * "Client.Diag.DdaConfig.SetValue".
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class PerfAnalyzerKeys
    {
        private const String Prefix = "Client.Diag.";

        public static class DdaConfig
        {
            private const String PrefixDdaConfig = Prefix + "DdaConfig.";
            public const String SetValue = PrefixDdaConfig + "SetValue";
        }
    }
}
