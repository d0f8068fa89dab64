// Stand-in for the framework's configuration manager: the application's configuration file is its one context; a key's
// context is the section of that name in the file, holding one XML-serialized settings object.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Torderel.Framework.ConfigurationModel
{
    public class ConfigurationManager : IConfigurationManager
    {
        public IEnumerable<IConfigurationContext> ConfigurationContexts { get; } = new List<IConfigurationContext>
        {
            new ConfigurationContext(AppDomain.CurrentDomain.FriendlyName, AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
        };

        public IConfigurationContext GetConfigurationContext(string key)
        {
            return new ConfigurationContext(key, AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        }

        public T Read<T>(IConfigurationContext context)
        {
            var section = XDocument.Load(context.Location).Root?.Element(context.Key);
            var value = section?.Elements().FirstOrDefault();
            if (value == null)
            {
                throw new ConfigurationErrorsException("The configuration " + context.Location + " has no section " + context.Key + " holding a " + typeof(T).Name + ".");
            }

            using (var reader = value.CreateReader())
            {
                return (T)new XmlSerializer(typeof(T), new XmlRootAttribute(value.Name.LocalName)).Deserialize(reader);
            }
        }
    }
}
