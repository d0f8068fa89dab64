namespace PeldeRel.Indi.Interface.Exceptions
{
    using System;

    /// <summary>
    /// Thrown when an INDI file cannot be deleted after its import because it is write-protected.
    /// </summary>
    [Serializable]
    public class ReadOnlyException : Exception
    {
        public ReadOnlyException(string message) : base(message)
        {
        }
    }
}
