/*
 * The DQ host example's access to the DMS persons: the active rows of N_PERSON (index state below 65000), read over
 * the DMS connection into the shared layer's person objects, and the drop-down table the person plug-ins show.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.Host
{
    public class DQToolPersonSharedLayerAccess : IDQToolPersonSharedLayerAccess
    {
        private readonly IDmsDataModelConnectionManager _connectionManager;

        public DQToolPersonSharedLayerAccess(IDmsDataModelConnectionManager connectionManager)
        {
            _connectionManager = connectionManager;
        }

        /// <summary>
        /// This returns the first active row matching the id, or null when there is none.
        /// </summary>
        public IPerson GetPersonByPersonId(string personId) => Read("PERSON_ID = @value", personId).FirstOrDefault();

        public IPerson GetPersonByPersonNumber(string personNumber) => Read("PERSON_KENNUMMER = @value", personNumber).FirstOrDefault();

        public DataSet GetAllPersons() => FillPersonDataSet(Read(null, null));

        /// <summary>
        /// The count reads and builds every active person, so it costs as much as GetAllPersons.
        /// </summary>
        public int GetAllPersonsCount() => Read(null, null).Count;

        public DataSet FillPersonDataSet(IList<IPerson> persons)
        {
            var result = new DataSet();
            var table = result.Tables.Add("Result");
            table.Columns.Add("PERSON_ID");
            table.Columns.Add("PERSON_KENNUMMER");
            table.Columns.Add("PERSON_KURZNAME");
            foreach (var person in persons.Where(p => p != null))
            {
                // The three values fill PERSON_ID, PERSON_KENNUMMER and PERSON_KURZNAME in that
                // order.
                table.Rows.Add(person.Identifier, person.Number, person.Name);
            }

            return result;
        }

        private IList<IPerson> Read(string condition, string value)
        {
            var persons = new List<IPerson>();
            var handler = _connectionManager.GetConnectionHandler();
            // For example, the condition "PERSON_ID = @value" gives "... FROM N_PERSON WHERE
            // SYSINDEXSTATE < 65000 AND PERSON_ID = @value".
            var sql = "SELECT PERSON_ID, PERSON_KENNUMMER, PERSON_KURZNAME, SYSINDEXSTATE FROM N_PERSON WHERE SYSINDEXSTATE < 65000" +
                      (condition == null ? string.Empty : " AND " + condition);
            using (var command = new SqlCommand(sql, handler.SqlConnection, handler.SqlTransaction))
            {
                // A null value is sent as DBNull. In an equality test that matches no row, so the
                // lookup returns null.
                if (condition != null) command.Parameters.AddWithValue("@value", (object)value ?? System.DBNull.Value);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A new DTO is taken per row, so the list never shares one object between
                        // persons.
                        var person = DmsServiceProvider.GetDto<IPerson>();
                        // The "as string" cast turns DBNull or a non-string column value into null
                        // instead of throwing.
                        person.Identifier = reader["PERSON_ID"] as string;
                        // Convert.ToString turns DBNull into an empty string, so Number is never
                        // null here.
                        person.Number = System.Convert.ToString(reader["PERSON_KENNUMMER"]);
                        person.Name = reader["PERSON_KURZNAME"] as string;
                        // This conversion would throw on DBNull, but the WHERE clause keeps only
                        // rows with a non-null SYSINDEXSTATE below 65000.
                        person.SysIndexState = System.Convert.ToInt32(reader["SYSINDEXSTATE"]);
                        persons.Add(person);
                    }
                }
            }

            return persons;
        }
    }
}
