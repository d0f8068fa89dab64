// Stand-in for the new DMS: the file databases that hold the documents' files. A file database's size (KB) is kept in
// DOKORG's TORDEREL.u_dok_dateidb (index, groesse; 512000 KB where none is set); its used part is the size of the
// files imported while it was the current one (u_dok_dateien).
namespace PeldeRel.Base.Interface.Data.File
{
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IFileController))]
    public class FileController : IFileController
    {
        private const long StandardSize = 512000;

        private readonly ConnectionController connectionController;

        public FileController([ServiceDependency] PeldeRel.Data.IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public DbSize GetSpaceInformationFromFileDb(int fileDbIndex)
        {
            var connection = DokorgTables.Ensure(this.connectionController);
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT groesse FROM TORDEREL.u_dok_dateidb WHERE dateidb = @index";
                command.Parameters.AddWithValue("@index", fileDbIndex);
                var size = command.ExecuteScalar();
                var total = size == null || size == System.DBNull.Value ? StandardSize : System.Convert.ToInt64(size);
                command.CommandText = "SELECT SUM(groesse) FROM TORDEREL.u_dok_dateien";
                var used = command.ExecuteScalar();
                var usedKb = (used == null || used == System.DBNull.Value ? 0L : System.Convert.ToInt64(used)) / 1024;
                return new DbSize { Size = total, Unused = System.Math.Max(0, total - usedKb) };
            }
        }

        public void IncreaseSizeOfFileDb(int fileDbIndex, long newSize)
        {
            var connection = DokorgTables.Ensure(this.connectionController);
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "DELETE FROM TORDEREL.u_dok_dateidb WHERE dateidb = @index";
                command.Parameters.AddWithValue("@index", fileDbIndex);
                command.ExecuteNonQuery();
                command.CommandText = "INSERT INTO TORDEREL.u_dok_dateidb (dateidb, groesse) VALUES (@index, @size)";
                command.Parameters.AddWithValue("@size", newSize);
                command.ExecuteNonQuery();
            }
        }
    }
}
