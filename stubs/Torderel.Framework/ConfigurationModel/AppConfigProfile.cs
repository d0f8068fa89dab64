// Stand-in for the vendor framework's app.config profile: the program's configuration file (see XmlConfigProfile).
namespace Torderel.Framework.ConfigurationModel
{
    using System;
    using System.IO;
    using System.Xml.Linq;

    public class AppConfigProfile : XmlConfigProfile
    {
        public override string Location => AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

        public override XDocument LoadConfiguration() => File.Exists(this.Location) ? XDocument.Load(this.Location) : new XDocument(new XElement("configuration"));
    }
}
