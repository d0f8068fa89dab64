// Stand-in for the vendor framework's object builder: a required dependency or service was not found.
namespace Torderel.Framework.ObjectBuilder
{
    using System;

    [Serializable]
    public class DependencyMissingException : Exception
    {
        public DependencyMissingException(string message) : base(message)
        {
        }
    }
}
