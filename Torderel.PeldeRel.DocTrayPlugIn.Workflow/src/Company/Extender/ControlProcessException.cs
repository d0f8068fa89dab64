/*
 * Serializable exception whose message constructor prepends a dotted prefix built from nameof
 * parts and a colon, so renames update the prefix; the parameterless constructor keeps the base
 * message.
 */
using System;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company.Extender
{
    [Serializable]
    public class ControlProcessException : Exception
    {
        public ControlProcessException()
        {
        }

        public ControlProcessException(string message)
            : base($"{nameof(Torderel)}.{nameof(Torderel.PeldeRel)}.{nameof(Torderel.PeldeRel.DocTrayPlugIn)}.{nameof(Workflow)}.{nameof(ControlProcessException)}: {message}")
        {
        }
    }
}
