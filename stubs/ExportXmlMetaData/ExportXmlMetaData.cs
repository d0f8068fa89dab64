// Stand-in for the classic DMS's export program ExportXmlMetaData.exe: ExportXmlMetaData.exe <MODE> <xml file>.
// It opens the classic database the way the migration's export base does (plug-in PeldeRel.Migration.ExportBase:
// Program.ini / SYS1.ini, SQL Server of this machine) and writes what the mode asks for as XML (XmlSerializer):
//   ActiveDmsClassicUsers  the classic users that can still log on (XSUSR, but admin, Cloudinstall, EMA)
//   SynchronizedUser       the full name of the classic user of this Windows account (string; empty where none)
// Other modes are not there yet: it says so and ends with 3.
namespace ExportXmlMetaData
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;
    using PeldeRel.Migration.Interface;
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.WorkItemModel;

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ExportXmlMetaData.exe <MODE> <xml file>");
                return 2;
            }

            var root = new WorkItem();
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Migration.ExportBase");
            using (var connection = root.Services.Get<IDmsClassicConnectionController>(true).OpenDmsDbConnection())
            {
                if (connection == null)
                {
                    Console.Error.WriteLine("no classic database named in Program.ini / SYS1.ini");
                    return 1;
                }

                object result;
                switch (args[0])
                {
                    case "ActiveDmsClassicUsers":
                        result = ActiveUsers(connection);
                        break;
                    case "SynchronizedUser":
                        result = SynchronizedUser(connection);
                        break;
                    default:
                        Console.Error.WriteLine("mode " + args[0] + " is not in this stand-in");
                        return 3;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[1])));
                using (var writer = new StreamWriter(args[1], false, Encoding.UTF8))
                {
                    new XmlSerializer(result.GetType()).Serialize(writer, result);
                }

                Console.WriteLine(args[0] + " written to " + args[1]);
                return 0;
            }
        }

        /// <summary>Coded user administration keeps "may log on" in FLAGS bit 16, the plain one "locked" there.</summary>
        private static List<ActiveDmsClassicUser> ActiveUsers(SqlConnection connection)
        {
            var coded = (int)new SqlCommand("SELECT COUNT(*) FROM XSUSR WHERE SYSINDEXSTATE <= 65000 AND PASSWD LIKE '$%' AND GROUPS LIKE '$%' AND GROUPS IS NOT NULL", connection).ExecuteScalar() > 0;
            var users = new List<ActiveDmsClassicUser>();
            var command = new SqlCommand("SELECT DISPLAYNAME, FULLNAME FROM XSUSR WHERE (FLAGS & 16) " + (coded ? "<> 0" : "= 0")
                                         + " AND DISPLAYNAME <> 'admin' AND DISPLAYNAME <> 'Cloudinstall' AND DISPLAYNAME <> 'EMA'", connection);
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    users.Add(new ActiveDmsClassicUser { DisplayName = reader[0].ToString(), FullName = reader[1].ToString(), Machine = Environment.MachineName });
                }
            }

            return users;
        }

        private static string SynchronizedUser(SqlConnection connection)
        {
            var command = new SqlCommand("SELECT FULLNAME FROM XSUSR WHERE DISPLAYNAME = @name", connection);
            command.Parameters.AddWithValue("name", Environment.UserName);
            return command.ExecuteScalar()?.ToString() ?? string.Empty;
        }
    }
}
