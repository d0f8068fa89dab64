/*
 * Event names for the setup steps of the recognition service.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class EventKeys
    {
        /// <summary>
        /// Only this value is namespaced. The others are bare words, so each must stay unique
        /// wherever events are matched by name.
        /// </summary>
        public const String DdaInitialized = "PeldeRel.Pea.Diag.Events.DdaInitialized";
        public const String CcsSetted = "CcsSetted";
        public const String ServerNamePublished = "ServerNamePublished";
        public const String DatapathSetted = "DatapathSetted";
        public const String DataSourceNameSetted = "DataSourceNameSetted";
        public const String SmartfixStarted = "SmartfixStarted";
        public const String SmartfixLogIn = "SmartfixLogIn";
    }
}
