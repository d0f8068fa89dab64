// Stand-in for the new DMS: the tables of the data path's DOKORG database that the stand-in's managers and the
// migration's SQL use, made where they are missing (once per database file and process).
namespace PeldeRel.Data
{
    using System.Collections.Generic;
    using System.Data.SqlClient;

    internal static class DokorgTables
    {
        private static readonly string[] Definitions =
        {
            "u_dok_dokumente (id int, uniquedokid nvarchar(36), externedokid int, beschreibung nvarchar(max), bereich nvarchar(200), mandant nvarchar(200), erstelldatum datetime, aenderungsdatum datetime)",
            "u_dok_dateien (uniquedokid nvarchar(36), datei nvarchar(260), groesse bigint)",
            "u_dok_stammdaten (art nvarchar(80), schluessel nvarchar(200), inhalt nvarchar(max))",
            "u_dok_bereiche (bereich nvarchar(80), name nvarchar(200), stammdatentyp nvarchar(80), sichtbar int)",
            "u_dok_ordner (ordnerid int, bereich int, text nvarchar(200), alledokumente int)",
            "u_dok_register (registerid int, text nvarchar(200))",
            "u_dok_knigge (kniggeid int, name nvarchar(200), dokumentklasse int, standardOrdner nvarchar(200), standardRegister nvarchar(200))",
            "u_dok_kniggeregel (knigge int, spalte int, wert int)",
            "u_dok_dateidb (dateidb int, groesse bigint)",
            "u_dok_eigenschaften (eigenschaft nvarchar(200), wert nvarchar(max))",
        };

        private static readonly HashSet<string> Made = new HashSet<string>();

        /// <summary>The open DOKORG connection of the controller, its tables made.</summary>
        public static SqlConnection Ensure(ConnectionController connectionController)
        {
            var connection = connectionController.Dokorg.Connection;
            if (connection.State != System.Data.ConnectionState.Open)
            {
                connection.Open();
            }

            lock (Made)
            {
                if (Made.Add(connectionController.DokorgPath))
                {
                    foreach (var table in Definitions)
                    {
                        using (var command = connection.CreateCommand())
                        {
                            command.CommandText = "SELECT COUNT(*) FROM TORDEREL." + table.Substring(0, table.IndexOf(' '));
                            try
                            {
                                command.ExecuteScalar();
                            }
                            catch (SqlException)
                            {
                                command.CommandText = "CREATE TABLE TORDEREL." + table;
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }

            return connection;
        }
    }
}
