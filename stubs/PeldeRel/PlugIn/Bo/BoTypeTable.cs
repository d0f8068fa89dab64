// Stand-in for the new DMS's business-object plug-in: a table of named types (person types, seminar types, event types,
// event boards) in the data path's DOKORG database: a name's id, a new id where the name is not there yet.
namespace PeldeRel.PlugIn.Bo
{
    using System;
    using PeldeRel.Data;

    internal static class BoTypeTable
    {
        public static Guid GetOrAdd(ConnectionController connectionController, string table, string name) =>
            Find(connectionController, table, name) ?? Add(connectionController, table, name);

        /// <summary>The id of the name; none where the name is not there.</summary>
        public static Guid? Find(ConnectionController connectionController, string table, string name)
        {
            using (var command = DokorgTables.Ensure(connectionController).CreateCommand())
            {
                command.CommandText = "SELECT typid FROM TORDEREL." + table + " WHERE name = @name";
                command.Parameters.AddWithValue("@name", name);
                var id = command.ExecuteScalar();
                return id != null && !(id is DBNull) ? new Guid(id.ToString()) : (Guid?)null;
            }
        }

        /// <summary>Adds the name under a new id.</summary>
        public static Guid Add(ConnectionController connectionController, string table, string name)
        {
            var newId = Guid.NewGuid();
            using (var command = DokorgTables.Ensure(connectionController).CreateCommand())
            {
                command.CommandText = "INSERT INTO TORDEREL." + table + " (typid, name) VALUES (@id, @name)";
                command.Parameters.AddWithValue("@id", newId.ToString());
                command.Parameters.AddWithValue("@name", name);
                command.ExecuteNonQuery();
            }

            return newId;
        }

        public static object Value(DateTime? date) => date.HasValue ? (object)date.Value : DBNull.Value;

        public static object Value(string text) => (object)text ?? DBNull.Value;

        public static object Value(Guid id) => id == Guid.Empty ? DBNull.Value : (object)id.ToString();
    }
}
