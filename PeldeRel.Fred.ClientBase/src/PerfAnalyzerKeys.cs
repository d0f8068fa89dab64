/*
 * Performance-analyzer measurement names, grouped by area and built by joining constant prefixes.
 */
namespace PeldeRel.Fred.ClientBase
{
    public static class PerfAnalyzerKeys
    {
        private const string Prefix = "Client.Doctray.";

        public static class Actions
        {
            /// <summary>
            /// The prefixes join when the code is compiled, so Activate is
            /// "Client.Doctray.Actions.Activate" and Initialize is
            /// "Client.Doctray.Startup.Initialize".
            /// </summary>
            private const string PrefixActions = Prefix + "Actions.";

            public const string Activate = PrefixActions + "Activate";
            public const string Deactivate = PrefixActions + "Deactivate";
        }

        public static class Startup
        {
            private const string PrefixStartup = Prefix + "Startup.";

            public const string Initialize = PrefixStartup + "Initialize";
            public const string ActivateAutomatically = PrefixStartup + "ActivateAutomatically";
        }
    }
}
