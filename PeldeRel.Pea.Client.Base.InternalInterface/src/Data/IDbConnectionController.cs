using System.Data.SqlClient;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Data
{
    /// <summary>
    /// Controller zur Abfrage und zum Schließen einer SQL Datenbank -Verbindung
    /// </summary>
    public interface IDbConnectionController
    {
        /// <summary>
        /// Verbindung zur Datenbank öffnen
        /// </summary>
        /// <returns>Liefert eine SQLConnection, null wenn eine Verbindung fehlschlägt</returns>
        SqlConnection GetDbConnection();
    }
}
