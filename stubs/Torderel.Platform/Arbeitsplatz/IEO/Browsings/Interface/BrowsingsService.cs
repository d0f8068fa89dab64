// Stand-in for the workplace's browsing service: reads the browsing's data from "<browsing name>.xml" (a DataSet
// written with its schema) in the folder named by the appSettings or environment value
// "Torderel.Arbeitsplatz.Browsings.DataPath" (default: the program folder); null where no such file exists.
namespace Torderel.Arbeitsplatz.IEO.Browsings.Interface
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.IO;

    public class BrowsingsService : IBrowsingsService
    {
        public DataSet ReadBrowsingData(string browsingName)
        {
            var folder = ConfigurationManager.AppSettings["Torderel.Arbeitsplatz.Browsings.DataPath"]
                         ?? Environment.GetEnvironmentVariable("Torderel.Arbeitsplatz.Browsings.DataPath")
                         ?? AppDomain.CurrentDomain.BaseDirectory;
            var file = Path.Combine(folder, browsingName + ".xml");
            if (!File.Exists(file))
            {
                return null;
            }

            var dataSet = new DataSet(browsingName);
            dataSet.ReadXml(file, XmlReadMode.ReadSchema);
            return dataSet;
        }
    }
}
