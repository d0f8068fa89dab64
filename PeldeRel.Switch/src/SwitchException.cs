/*
 * The error a switch step raises when it fails in a way the user must be told about; SwitchProgram
 * turns it into its message and exit code 1, SwitchManager into a failed switch.
 */
using System;

namespace PeldeRel.Switch
{
    [Serializable]
    public class SwitchException : Exception
    {
        public SwitchException(string message) : base(message)
        {
        }

        public SwitchException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
