// Stand-in for the vendor framework's configuration serialization: names the XML type a configuration class is read from.
namespace Torderel.Framework.ConfigurationModel
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ConfigurationSerializableAttribute : Attribute
    {
        public ConfigurationSerializableAttribute(Type dataType)
        {
            this.DataType = dataType;
        }

        /// <summary>The XML-serializable type the configuration is stored as.</summary>
        public Type DataType { get; }

        /// <summary>Whether tokens in the stored values are replaced when it is read.</summary>
        public bool UseTokenReplacer { get; set; }
    }
}
