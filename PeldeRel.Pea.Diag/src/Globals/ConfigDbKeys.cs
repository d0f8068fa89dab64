/*
 * Keys for configuration database entries. DDAComponentKey reuses the server component id instead
 * of repeating the literal.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class ConfigDbKeys
    {
        public const String ServerEntries = "ServerEntries";
        public const String MyServerDataPath = "MyServerDataPath";

        public const String DDAComponentKey = ComponentIds.PeaServer;
    }
}
