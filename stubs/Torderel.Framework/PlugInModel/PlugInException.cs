// Stand-in for the vendor framework: a plug-in could not be loaded.
namespace Torderel.Framework.PlugInModel
{
    using System;
    using Torderel.Framework.Diagnostics;

    [Serializable]
    public class PlugInException : FrameworkException
    {
        public PlugInException(string message) : base(message)
        {
        }

        public PlugInException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
