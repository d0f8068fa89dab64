/*
 * Component ids for the server, client and data parts. PeaData equals
 * DatabaseKeys.PeaDbComponentId.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class ComponentIds
    {
        public const String PeaServer = "K0008024";
        public const String PeaClient = "K0008030";
        public const String PeaData = "K0008031";
    }
}
