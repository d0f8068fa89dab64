/*
 * The exception a plug-in hands to the host when a check fails; the status keeps it.
 */
using System;

namespace Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper
{
    [Serializable]
    public class DQPlugInException : Exception
    {
        public DQPlugInException(string message) : base(message)
        {
        }

        public DQPlugInException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
