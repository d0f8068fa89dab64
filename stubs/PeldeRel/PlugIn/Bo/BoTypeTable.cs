// Stand-in for the new DMS's business-object plug-in: a table of named types (person types, seminar types) in the
// data path's DOKORG database: a name's id, a new id where the name is not there yet.
namespace PeldeRel.PlugIn.Bo
{
    using System;
    using PeldeRel.Data;

    internal static class BoTypeTable
    {
        public static Guid GetOrAdd(ConnectionController connectionController, string table, string name)
        {
            var connection = DokorgTables.Ensure(connectionController);
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT typid FROM TORDEREL." + table + " WHERE name = @name";
                command.Parameters.AddWithValue("@name", name);
                var id = command.ExecuteScalar();
                if (id != null && !(id is DBNull))
                {
                    return new Guid(id.ToString());
                }
            }

            var newId = Guid.NewGuid();
            using (var command = connection.CreateCommand())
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
    }
}
