/*
 * Reads and writes the mappings between doc types and archive subject keys in
 * smartfix.DOKTYP_BETREFFKNIGGE. GetSubjectMappings loads every doc type with its group and
 * mapping into a SubjectMappingDictionary, and GetMappedSubjectId fetches the key of one doc type.
 * WriteSubjectMapping stores a mapping by trying an UPDATE and then an INSERT through
 * ManipulateSubjectMapping. Every database call holds the instance lock, gets its connection
 * through PeaDbConnection, disposes it with a using block and sets the property back to null in
 * finally, so each call works on a connection newly requested from the connection controller.
 */
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using System.Data;
using System.Data.SqlClient;
using MappingType = PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects.MappingType;

namespace PeldeRel.Pea.Client.Base.Data
{
    [Service(typeof(ISubjectMappingController))]
    public class SubjectMappingController : ISubjectMappingController
    {
        /// <summary>
        /// Serialises the database calls of one instance because they all share the peaDbConnection
        /// field.
        /// </summary>
        private readonly object lockDocType = new object();

        private readonly IDbConnectionController connectionController;

        private SqlConnection peaDbConnection;

        [InjectionConstructor]
        public SubjectMappingController([ServiceDependency] IDbConnectionController connectionController)
        {
            this.connectionController = connectionController;
        }

        /// <summary>
        /// Liefert die Gesamtheit der Datenbank-Mappings
        /// </summary>
        
        public SubjectMappingDictionary GetSubjectMappings()
        {
            lock (this.lockDocType)
            {
                SubjectMappingDictionary subjectDict = new SubjectMappingDictionary();
                // The outer joins keep doc types that have no mapping row, and groups that have
                // no doc types (the reader loop skips these). Rows come sorted by
                // group SortOrder, then IsBaseType, then Bezeichnung, and are added to the
                // dictionary in that order.
                string sqlQuery = @"SELECT 
                                    smartfix.DOKTYP.Id, 
                                    smartfix.DOKTYP.Bezeichnung, 
                                    smartfix.DOKTYP.DisplayName, 
                                    smartfix.DOKTYP_BETREFFKNIGGE.DMS_ID, 
                                    smartfix.DOKTYP_BETREFFKNIGGE.MappingType,
                                    smartfix.DOKTYP_GRUPPEN.Id
                                    FROM smartfix.DOKTYP_BETREFFKNIGGE
                                    RIGHT OUTER JOIN smartfix.DOKTYP ON smartfix.DOKTYP_BETREFFKNIGGE.Doktyp_ID = smartfix.DOKTYP.Id
                                    RIGHT OUTER JOIN smartfix.DOKTYP_GRUPPEN ON smartfix.DOKTYP.GroupId = smartfix.DOKTYP_GRUPPEN.Id
                                    ORDER BY smartfix.DOKTYP_GRUPPEN.SortOrder, smartfix.DOKTYP.IsBaseType, smartfix.DOKTYP.Bezeichnung";
                try
                {
                    using (SqlConnection connection = this.PeaDbConnection)
                    {
                        if (connection.State != ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SqlCommand command = new SqlCommand(sqlQuery, connection))
                        {
                            SqlDataReader rowReader = command.ExecuteReader();
                            if (rowReader.HasRows)
                            {
                                while (rowReader.Read())
                                {
                                    // A group without doc types comes as one row with no doc type;
                                    // it holds no mapping and is skipped.
                                    if (rowReader.IsDBNull(0))
                                    {
                                        continue;
                                    }

                                    SubjectMapping sm = new SubjectMapping();
                                    sm.Id = rowReader.GetInt32(0);
                                    sm.Description = rowReader.GetString(1);
                                    // Missing values get defaults: null for DisplayName and Guid,
                                    // MappingType value 0, and GroupId -1.
                                    sm.DisplayName = rowReader.IsDBNull(2) ? null : rowReader.GetString(2);
                                    sm.Guid = rowReader.IsDBNull(3) ? null : rowReader.GetString(3);
                                    sm.Type = (MappingType)(rowReader.IsDBNull(4) ? 0 : rowReader.GetInt32(4));
                                    sm.GroupId = rowReader.IsDBNull(5) ? -1 : rowReader.GetInt32(5);
                                    // Entries are keyed by the doc type Id read from column 0.
                                    subjectDict.Add(sm.Id, sm);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Resetting the property drops the connection the using block has just
                    // disposed, so the next call requests a new one.
                    this.PeaDbConnection = null;
                }

                // If the query returns no rows, the dictionary is returned empty.
                return subjectDict;
            }
        }

        /// <summary>
        /// Liefert den Betreff-Schlüssel zum angeforderten Dokumenttyp
        /// </summary>
        
        public string GetMappedSubjectId(int docTypeId)
        {
            // Negative ids return null without a query.
            if (docTypeId < 0) return null;

            lock (this.lockDocType)
            {
                string sqlQuery = @"SELECT                                     
                                    smartfix.DOKTYP_BETREFFKNIGGE.DMS_ID
                                    FROM smartfix.DOKTYP_BETREFFKNIGGE
                                    RIGHT OUTER JOIN smartfix.DOKTYP ON smartfix.DOKTYP_BETREFFKNIGGE.Doktyp_ID = smartfix.DOKTYP.Id
                                    WHERE smartfix.DOKTYP.Id = @docTypeId";
                try
                {
                    using (SqlConnection connection = this.PeaDbConnection)
                    {
                        if (connection.State != ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SqlCommand command = new SqlCommand(sqlQuery, connection))
                        {
                            // Erste Zeile: Parameter mit Werten anlegen und zum Command hinzufügen
                            command.Parameters.Add("docTypeId", SqlDbType.NVarChar).Value = docTypeId;

                            // An Id not present in DOKTYP gives no row, so the result is null. A
                            // doc type with no mapping row yields DBNull, whose ToString is an
                            // empty string.
                            return command.ExecuteScalar()?.ToString();
                        }
                    }
                }
                finally
                {
                    this.PeaDbConnection = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert oder Erstellt einen Datensatz in der DB.
        /// </summary>
        
        public bool WriteSubjectMapping(int docType, SubjectMapping subjectMapping)
        {
            // A null mapping writes nothing and returns false.
            if (subjectMapping == null) return false;

            // Zuerst möglichst einen Update und nur falls nicht erfolgreich einen Insert ausführen
            return this.UpdateSubjectMapping(docType, subjectMapping) || this.InsertSubjectMapping(docType, subjectMapping);
        }

        /// <summary>
        /// Updated einen Datensatz in der DB.
        /// </summary>
        private bool UpdateSubjectMapping(int docType, SubjectMapping subjectMapping)
        {
            // Affects every mapping row of the given doc type. When no row is affected,
            // ManipulateSubjectMapping returns false, and that lets WriteSubjectMapping go on to
            // the insert.
            string statement = @"UPDATE smartfix.DOKTYP_BETREFFKNIGGE
                                 SET DMS_ID = @DmsId, MappingType = @MappingType
                                 WHERE (Doktyp_ID = @DoktypId)";

            return this.ManipulateSubjectMapping(docType, subjectMapping, statement);
        }

        /// <summary>
        /// Fügt einen neuen Datensatz in der DB ein.
        /// </summary>
        private bool InsertSubjectMapping(int docType, SubjectMapping subjectMapping)
        {
            // Called from WriteSubjectMapping only after the update changed no row, so it adds the
            // first mapping row for the doc type.
            string statement = @"INSERT INTO smartfix.DOKTYP_BETREFFKNIGGE (Doktyp_ID, DMS_ID, MappingType) 
                                 VALUES (@DoktypId,@DmsId,@MappingType)";

            return this.ManipulateSubjectMapping(docType, subjectMapping, statement);
        }


        /// <summary>
        /// Runs one statement with the parameters DoktypId, DmsId and MappingType, which the update
        /// and insert texts share, and returns whether at least one row was affected. The lock is
        /// taken per statement, so it is not held across the update and the insert of one
        /// WriteSubjectMapping call.
        /// </summary>
        private bool ManipulateSubjectMapping(int docType, SubjectMapping subjectMapping, string statement)
        {
            lock (this.lockDocType)
            {
                try
                {

                    using (SqlConnection _connection = this.PeaDbConnection)
                    {
                        using (SqlCommand _command = new SqlCommand(statement, _connection))
                        {
                            if (_connection.State != System.Data.ConnectionState.Open)
                            {
                                _connection.Open();
                            }
                            _command.Parameters.Add("DoktypId", System.Data.SqlDbType.NVarChar).Value = docType;
                            // DMS_ID ist datenbankweit Not Null, Hier mit empty defaulten
                            _command.Parameters.Add("DmsId", System.Data.SqlDbType.NVarChar).Value = subjectMapping.Guid ?? string.Empty;
                            // The enum is stored as its integer value, the same value
                            // GetSubjectMappings casts back when reading.
                            _command.Parameters.Add("MappingType", SqlDbType.Int).Value = (int)subjectMapping.Type;

                            return _command.ExecuteNonQuery() > 0;
                        }
                    }
                }
                finally
                {
                    // Drops the disposed connection so the insert that may follow the update gets
                    // a new one.
                    this.PeaDbConnection = null;
                }
            }
        }

        /// <summary>
        /// Gets a connection from the connection controller on first use; the setter lets the
        /// finally blocks clear the cached one.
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
            set
            {
                peaDbConnection = value;
            }
        }
    }
}
