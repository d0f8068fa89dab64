// Stand-in for the new DMS: the store of places of finding, TORDEREL.u_bo_fundstellen (by name) of the data path's
// DOKORG database.
namespace PeldeRel.Base.Interface.Business.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto;
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IPlaceOfFindingManager))]
    public class PlaceOfFindingManager : IPlaceOfFindingManager
    {
        private readonly ConnectionController connectionController;

        public PlaceOfFindingManager([ServiceDependency] PeldeRel.Data.IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public PlaceOfFindingDto GetPlaceOfFindingByName(string name)
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "SELECT name FROM TORDEREL.u_bo_fundstellen WHERE name = @name";
                command.Parameters.AddWithValue("@name", (object)name ?? DBNull.Value);
                var found = command.ExecuteScalar();
                return found == null || found is DBNull ? null : new PlaceOfFindingDto { Name = found.ToString() };
            }
        }

        public void SavePlaceOfFinding(PlaceOfFindingDto placeOfFinding)
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "INSERT INTO TORDEREL.u_bo_fundstellen (name) VALUES (@name)";
                command.Parameters.AddWithValue("@name", (object)placeOfFinding.Name ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }
    }
}
