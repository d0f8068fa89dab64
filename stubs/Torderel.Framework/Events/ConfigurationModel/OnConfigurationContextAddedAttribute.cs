// Stand-in for the vendor framework's configuration event: marks the handler called when a configuration context is added.
namespace Torderel.Framework.Events.ConfigurationModel
{
    using System;

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class OnConfigurationContextAddedAttribute : Attribute
    {
    }
}
