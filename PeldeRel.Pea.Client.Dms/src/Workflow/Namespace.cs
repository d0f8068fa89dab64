/*
 * Supplies this namespace's name as the trace category for error logging.
 */
using System;

namespace PeldeRel.Pea.Client.Dms.Workflow
{
    internal sealed class Namespace
    {
        public static String TraceCategory = typeof(Namespace).Namespace;

        public Namespace()
        { }
    }
}
