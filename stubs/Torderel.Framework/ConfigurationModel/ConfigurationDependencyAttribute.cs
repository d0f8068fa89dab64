// Stand-in for the vendor framework's configuration injection: a property that receives a configuration of the type.
namespace Torderel.Framework.ConfigurationModel
{
    using System;
    using Torderel.Framework.ObjectBuilder;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false)]
    public sealed class ConfigurationDependencyAttribute : Attribute
    {
        public ConfigurationDependencyAttribute(Type configurationType)
        {
            this.ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; }

        /// <summary>What is injected when no configuration of the type is stored.</summary>
        public NotPresentBehavior NotPresentBehavior { get; set; }
    }
}
