// Stand-in for the new DMS: named properties kept in DOKORG's TORDEREL.u_dok_eigenschaften (eigenschaft, wert); a
// property never set reads as null.
namespace PeldeRel.Base.Interface.Data.DatabaseProperties
{
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IDatabasePropertiesController))]
    public class DatabasePropertiesController : IDatabasePropertiesController
    {
        private readonly ConnectionController connectionController;

        public DatabasePropertiesController([ServiceDependency] PeldeRel.Data.IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public string ReadPropertyValue(string name)
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "SELECT wert FROM TORDEREL.u_dok_eigenschaften WHERE eigenschaft = @name";
                command.Parameters.AddWithValue("@name", name);
                return command.ExecuteScalar() as string;
            }
        }

        public void SetPropertyValue(string name, string value)
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "DELETE FROM TORDEREL.u_dok_eigenschaften WHERE eigenschaft = @name";
                command.Parameters.AddWithValue("@name", name);
                command.ExecuteNonQuery();
                command.CommandText = "INSERT INTO TORDEREL.u_dok_eigenschaften (eigenschaft, wert) VALUES (@name, @value)";
                command.Parameters.AddWithValue("@value", (object)value ?? System.DBNull.Value);
                command.ExecuteNonQuery();
            }
        }
    }
}
