// Stand-in for the vendor framework's configuration manager. A context K is read from the file
// "<configuration folder>\K.xml" where there is one (folder: appSetting or environment variable
// "Torderel.Framework.ConfigurationFolder", default "Configuration" beside the program), else from the program's
// configuration (see XmlConfigProfile): its <context key="K"> element. The object of type T is the element named as
// T's XML root (or its class name) in there, read with XmlSerializer; a class marked [ConfigurationSerializable(typeof(X))]
// is read as X (X's root) and made from it by its data constructor.
namespace Torderel.Framework.ConfigurationModel
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Torderel.Framework.Diagnostics;

    public class ConfigurationManager : IConfigurationManager, IConfigurationContextManager
    {
        internal static string Folder
        {
            get
            {
                var folder = Tracer.Setting("Torderel.Framework.ConfigurationFolder");
                return string.IsNullOrEmpty(folder) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configuration") : folder;
            }
        }

        /// <summary>The program's configuration file and the context files of the configuration folder.</summary>
        public IEnumerable<IConfigurationContext> ConfigurationContexts
        {
            get
            {
                var contexts = new List<IConfigurationContext>
                {
                    new ConfigurationContext(AppDomain.CurrentDomain.FriendlyName, AppDomain.CurrentDomain.SetupInformation.ConfigurationFile),
                };
                if (Directory.Exists(Folder))
                {
                    contexts.AddRange(Directory.GetFiles(Folder, "*.xml").Select(f => (IConfigurationContext)new ConfigurationContext(Path.GetFileNameWithoutExtension(f), f)));
                }

                var profile = new AppConfigProfile();
                var document = profile.LoadConfiguration();
                contexts.AddRange(document.Descendants("context").Select(c => (string)c.Attribute("key")).Where(k => k != null && contexts.All(x => x.Key != k))
                    .Select(k => (IConfigurationContext)new ConfigurationContext(k, profile)));
                return contexts;
            }
        }

        public IConfigurationContext GetConfigurationContext(string key)
        {
            Guard.ArgumentNotNullOrEmptyString(key, nameof(key));
            var file = Path.Combine(Folder, key + ".xml");
            return File.Exists(file) ? new ConfigurationContext(key, file) : new ConfigurationContext(key, new AppConfigProfile());
        }

        public T Read<T>(IConfigurationContext context)
        {
            if (!this.TryRead(out T configuration, context))
            {
                throw new FrameworkException("The configuration context " + context?.Key + " holds no " + typeof(T).Name + ".");
            }

            return configuration;
        }

        public T Read<T>() => this.Read<T>(new ConfigurationContext(AppDomain.CurrentDomain.FriendlyName, AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));

        public bool TryRead<T>(out T configuration, string contextKey) => this.TryRead(out configuration, this.GetConfigurationContext(contextKey));

        public bool TryRead<T>(out T configuration, IConfigurationContext context) => this.TryRead(out configuration, null, context);

        /// <summary>Reads the element of the given name (else T's root name or type name) of the context as T.</summary>
        public bool TryRead<T>(out T configuration, string elementName, IConfigurationContext context)
        {
            configuration = default(T);
            if (context == null)
            {
                return false;
            }

            XDocument document;
            if (context.Profile != null)
            {
                document = context.Profile.LoadConfiguration();
            }
            else if (context.Location != null && File.Exists(context.Location))
            {
                document = XDocument.Load(context.Location);
            }
            else
            {
                return false;
            }

            var container = document.Descendants("context").FirstOrDefault(c => (string)c.Attribute("key") == context.Key)
                ?? (context.Profile == null ? document.Root : null);
            if (container == null)
            {
                return false;
            }

            // A class marked [ConfigurationSerializable(typeof(X))] is stored as X and made from it by its data constructor.
            var serializable = (ConfigurationSerializableAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ConfigurationSerializableAttribute));
            var dataType = serializable?.DataType ?? typeof(T);
            var rootName = ((XmlRootAttribute)Attribute.GetCustomAttribute(dataType, typeof(XmlRootAttribute)))?.ElementName;
            var names = new[] { elementName, rootName, typeof(T).Name }.Where(n => !string.IsNullOrEmpty(n)).ToList();
            var element = names.Contains(container.Name.LocalName) ? container : container.Descendants().FirstOrDefault(e => names.Contains(e.Name.LocalName));
            if (element == null)
            {
                return false;
            }

            var serializer = new XmlSerializer(dataType, new XmlRootAttribute(element.Name.LocalName) { Namespace = element.Name.NamespaceName });
            object data;
            using (var reader = element.CreateReader())
            {
                data = serializer.Deserialize(reader);
            }

            configuration = dataType == typeof(T) ? (T)data : FromData<T>(data, serializable.UseTokenReplacer);
            return true;
        }

        /// <summary>The configuration object made from its stored data: T(data), or T(data, token replacer, context).</summary>
        private static T FromData<T>(object data, bool useTokenReplacer)
        {
            var withTokens = typeof(T).GetConstructor(new[] { typeof(object), typeof(Torderel.Framework.Utility.ITokenReplacer), typeof(object) });
            if (withTokens != null)
            {
                return (T)withTokens.Invoke(new[] { data, useTokenReplacer ? new Torderel.Framework.Utility.TokenReplacer(null) : null, null });
            }

            return (T)Activator.CreateInstance(typeof(T), data);
        }
    }
}
