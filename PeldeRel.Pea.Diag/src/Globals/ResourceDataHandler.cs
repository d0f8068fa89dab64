/*
 * Holds the name of the diagnostics resource set.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class ResourceDataHandler
    {
        public const String Diag = "PeldeRel.Pea.Diag.Resources";
    }
}
