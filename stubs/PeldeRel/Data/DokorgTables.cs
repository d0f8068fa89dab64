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
            "u_dok_dokumentstatus (statusid int, bezeichnung nvarchar(200), kontextmenue int, kontextlink int, reihenfolge int)",
            "u_dok_dokumentstatus_zuordnung (statusid int, zuordnung int)",
            "u_dok_dokumentstatus_verboten (statusid int, zielstatus int)",
            "u_dok_autoaktionen (uniquedokid nvarchar(36), aktion nvarchar(80), erstellt datetime)",
            "u_dok_logbuch (guid nvarchar(36), aktion int, zeitpunkt datetime)",
            "u_dok_migrationinfos (name nvarchar(80), wert nvarchar(max), zeitpunkt datetime)",
            "u_bo_personentypen (typid nvarchar(36), name nvarchar(200))",
            "u_bo_seminartypen (typid nvarchar(36), name nvarchar(200))",
            "u_bo_seminare (externerschluessel nvarchar(36), seminarid nvarchar(80), name nvarchar(200), beginn datetime, ende datetime, loeschdatum datetime, schluessel nvarchar(80), typid nvarchar(36), quelle nvarchar(80), synczeit datetime)",
            "u_bo_personen (externerschluessel nvarchar(36), personid nvarchar(80), kennnummer nvarchar(80), name nvarchar(200), ort nvarchar(200), strasse nvarchar(200), debitor nvarchar(80), typid nvarchar(36), mitglied int, loeschdatum datetime, quelle nvarchar(80), synczeit datetime)",
            "u_bo_aktenzeichenbereiche (id int, externerschluessel nvarchar(36), bereich nvarchar(80), bezeichnung nvarchar(255), synczeit datetime)",
            "u_bo_aktenzeichen (externerschluessel nvarchar(36), aktenzeichen nvarchar(100), bereichschluessel nvarchar(36), zusatz nvarchar(80), bezeichnung nvarchar(255), erstellerid nvarchar(36), erledigerid nvarchar(36), erledigtvon nvarchar(80), erledigungsdatum datetime, loeschdatum datetime, personid nvarchar(36), synczeit datetime)",
            "u_bo_fundstellen (name nvarchar(200))",
            "u_bo_ereignistypen (typid nvarchar(36), name nvarchar(200))",
            "u_bo_ereignisgremien (typid nvarchar(36), name nvarchar(200))",
            "u_bo_ereignisse (externerschluessel nvarchar(36), kuerzel nvarchar(100), langbezeichnung nvarchar(255), datum datetime, datumbis datetime, aktiv int, typid nvarchar(36), gremiumid nvarchar(36), synczeit datetime)",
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
