/*
 * Looks up doc type ids in the smartfix DOKTYP tables, either by the archive subject key stored in
 * DOKTYP_BETREFFKNIGGE or by the Bezeichnung column. Both lookups follow one pattern: take the
 * instance lock, get a connection through PeaDbConnection, open it if needed, run one
 * parameterised scalar query, dispose the connection, and clear the cached field so the next call
 * asks the connection controller again.
 */
using System.Data.SqlClient;

using PeldeRel.Pea.Client.Base.InternalInterface.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.Client.Base.Data
{
    /// <summary>
    /// Liefert die Doktyp-Ids zu Guids und Bezeichnungen
    /// </summary>
    [Service(typeof(IDocumentTypeController))]
    public class DocumentTypeController : IDocumentTypeController
    {
        /// <summary>
        /// Gets a connection from the connection controller on first use and caches it in
        /// peaDbConnection until a query method clears the field.
        /// </summary>
        private System.Data.SqlClient.SqlConnection PeaDbConnection
        {
            get
            {
                if (peaDbConnection == null)
                {
                    peaDbConnection = this.connectionController.GetDbConnection();
                }

                return peaDbConnection;
            }
        }

        /// <summary>
        /// Serialises the lookups of one instance, since they share the cached connection field.
        /// </summary>
        private readonly object lockDocType = new object();

        private readonly IDbConnectionController connectionController;

        private SqlConnection peaDbConnection;

        [InjectionConstructor]
        public DocumentTypeController([ServiceDependency] IDbConnectionController connectionController)
        {
            this.connectionController = connectionController;
        }

        /// <summary>
        /// Ermittelt die DocTypId zum spezifischen Doktyp. Nur relevant beim Erfassen in eigener Struktur.
        /// In der PlugInstruktur werden gleichnamige Doktypen via DMSId identifiziert.
        /// </summary>
        public int? GetDoktypIdByGuid(string doktypGuid)
        {
            // A null or empty key returns null without touching the database.
            if (string.IsNullOrEmpty(doktypGuid))
            {
                return null;
            }

            lock (this.lockDocType)
            {
                // Only rows whose DMS_ID equals the key match. ExecuteScalar returns the first
                // column of the first row, so only the Id reaches the result and Bezeichnung and
                // DMS_ID are ignored.
                string sqlQuery = @"SELECT smartfix.DOKTYP.Id, smartfix.DOKTYP.Bezeichnung, smartfix.DOKTYP_BETREFFKNIGGE.DMS_ID
                          FROM smartfix.DOKTYP_BETREFFKNIGGE 
                            RIGHT OUTER JOIN smartfix.DOKTYP ON smartfix.DOKTYP_BETREFFKNIGGE.Doktyp_ID = smartfix.DOKTYP.Id
                          WHERE (smartfix.DOKTYP_BETREFFKNIGGE.DMS_ID = @doktypGuid)";

                try
                {
                    // The using block disposes the cached connection at the end of the call, which
                    // is why the finally block drops the reference.
                    using (SqlConnection connection = this.PeaDbConnection)
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SqlCommand command = new SqlCommand(sqlQuery, connection))
                        {
                            // Erste Zeile: Parameter mit Werten anlegen und zum Command hinzufügen
                            command.Parameters.Add("doktypGuid", System.Data.SqlDbType.NVarChar).Value = doktypGuid;
                            var result = command.ExecuteScalar();
                            Tracer.Verbose(Namespace.TraceCategory, "GetDoktypIdByGuid: id: {0}, guid: {1}", result, doktypGuid);
                            // With no matching row ExecuteScalar returns null, which the cast
                            // turns into a null int?.
                            return (int?)result;

                        }
                    }
                }
                finally
                {
                    // Clearing the field makes the next call fetch a connection again instead of
                    // reusing the disposed one.
                    this.peaDbConnection = null;
                }
            }
        }


        /// <summary>
        /// Ermittelt die Doktyp-ID zum übergebenen Dokumenttyp-Description.
        /// </summary>
        public int GetDoktypIdByName(string docTypeDescription)
        {
            // Null, empty or blank names return -1 without a query, the same value returned when
            // no row matches.
            if (string.IsNullOrWhiteSpace(docTypeDescription)) return -1;

            lock (this.lockDocType)
            {
                string sqlQuery = @"SELECT                                     
                                    smartfix.DOKTYP.Id
                                    FROM smartfix.DOKTYP                                    
                                    WHERE smartfix.DOKTYP.Bezeichnung = @bezeichnung";

                try
                {

                    using (SqlConnection connection = this.PeaDbConnection)
                    {
                        if (connection.State != System.Data.ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SqlCommand command = new SqlCommand(sqlQuery, connection))
                        {
                            // Erste Zeile: Parameter mit Werten anlegen und zum Command hinzufügen
                            command.Parameters.Add("bezeichnung", System.Data.SqlDbType.NVarChar).Value = docTypeDescription;

                            // With no matching row ExecuteScalar returns null, so an unknown name
                            // yields -1. If several rows share the name, the Id of the first row
                            // returned is used.
                            return (int)(command.ExecuteScalar() ?? -1);
                        }
                    }
                }
                finally
                {
                    this.peaDbConnection = null;
                }
            }
        }


    }
}
