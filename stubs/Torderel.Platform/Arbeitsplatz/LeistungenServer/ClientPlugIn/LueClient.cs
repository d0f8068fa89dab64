// Stand-in for the workplace's services-server (LUE) client: the services ("Dienstleistung" rows) are read
// from a DataSet XML file named by the setting Torderel.Arbeitsplatz.LeistungenServer.DataFile (appSettings
// or environment); BrowseLeistungen answers the rows that fit the given WHERE clause.
namespace Torderel.Arbeitsplatz.LeistungenServer.ClientPlugIn
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.IO;

    [Torderel.Framework.PlugInModel.Service(typeof(ILUEClient))]
    public class LueClient : ILUEClient
    {
        public const string DataFileSetting = "Torderel.Arbeitsplatz.LeistungenServer.DataFile";

        public DataSet BrowseLeistungen(string whereClause)
        {
            string file = ConfigurationManager.AppSettings[DataFileSetting] ?? Environment.GetEnvironmentVariable(DataFileSetting);
            var source = new DataSet("Leistungen");
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                source.ReadXml(file);
            }

            string filter = (whereClause ?? string.Empty).Trim();
            if (filter.StartsWith("WHERE ", StringComparison.OrdinalIgnoreCase))
            {
                filter = filter.Substring(6);
            }

            var result = source.Clone();
            foreach (DataTable table in source.Tables)
            {
                foreach (DataRow row in table.Select(filter))
                {
                    result.Tables[table.TableName].ImportRow(row);
                }
            }

            return result;
        }
    }
}
