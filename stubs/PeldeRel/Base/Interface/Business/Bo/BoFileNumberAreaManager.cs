// Stand-in for the new DMS: the store of file-number areas, TORDEREL.u_bo_aktenzeichenbereiche of the data path's DOKORG
// database (numbered rows with an external key; the facade, BoFileNumberAreaFacadeManager, adds them); saving stamps the
// area's synchronization time, or adds it under the next number where its number is not there.
namespace PeldeRel.Base.Interface.Business.Bo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IBoFileNumberAreaManager))]
    public class BoFileNumberAreaManager : IBoFileNumberAreaManager
    {
        private readonly ConnectionController connectionController;

        public BoFileNumberAreaManager([ServiceDependency] PeldeRel.Data.IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public BoFileNumberAreaDto GetBoFileNumberAreaByName(string bereich) => Find(this.connectionController, "bereich", bereich).FirstOrDefault();

        public BoFileNumberAreaDto GetBoFileNumberAreaByGuid(Guid externerSchluessel) =>
            Find(this.connectionController, "externerschluessel", externerSchluessel.ToString()).FirstOrDefault();

        public BoFileNumberAreaDto GetBoFileNumberAreaById(int id) => Find(this.connectionController, "id", id).FirstOrDefault();

        public BoFileNumberAreaDto SaveBoFileNumberArea(BoFileNumberAreaDto boFileNumberArea)
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "UPDATE TORDEREL.u_bo_aktenzeichenbereiche SET synczeit = @time WHERE id = @id";
                command.Parameters.AddWithValue("@time", boFileNumberArea.SyncTime);
                command.Parameters.AddWithValue("@id", boFileNumberArea.Id);
                if (command.ExecuteNonQuery() > 0)
                {
                    return this.GetBoFileNumberAreaById(boFileNumberArea.Id);
                }
            }

            var key = boFileNumberArea.Externerschluessel == Guid.Empty ? Guid.NewGuid() : boFileNumberArea.Externerschluessel;
            return Insert(this.connectionController, key, boFileNumberArea.Bereich, null, boFileNumberArea.SyncTime);
        }

        /// <summary>The areas whose column holds the value.</summary>
        internal static IList<BoFileNumberAreaDto> Find(ConnectionController connectionController, string column, object value)
        {
            var areas = new List<BoFileNumberAreaDto>();
            using (var command = DokorgTables.Ensure(connectionController).CreateCommand())
            {
                command.CommandText = "SELECT id, externerschluessel, bereich, synczeit FROM TORDEREL.u_bo_aktenzeichenbereiche WHERE " + column + " = @value ORDER BY id";
                command.Parameters.AddWithValue("@value", value ?? DBNull.Value);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        areas.Add(new BoFileNumberAreaDto
                        {
                            Id = Convert.ToInt32(reader[0]),
                            Externerschluessel = new Guid(reader[1].ToString()),
                            Bereich = reader[2] as string,
                            SyncTime = reader[3] is DateTime time ? time : DateTime.MinValue,
                        });
                    }
                }
            }

            return areas;
        }

        /// <summary>Adds an area under the next number.</summary>
        internal static BoFileNumberAreaDto Insert(ConnectionController connectionController, Guid key, string bereich, string bezeichnung, DateTime syncTime)
        {
            var connection = DokorgTables.Ensure(connectionController);
            int id;
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT MAX(id) FROM TORDEREL.u_bo_aktenzeichenbereiche";
                var max = command.ExecuteScalar();
                id = max == null || max is DBNull ? 1 : Convert.ToInt32(max) + 1;
            }

            using (var command = connection.CreateCommand())
            {
                command.CommandText = "INSERT INTO TORDEREL.u_bo_aktenzeichenbereiche (id, externerschluessel, bereich, bezeichnung, synczeit) VALUES (@id, @key, @area, @description, @sync)";
                command.Parameters.AddWithValue("@id", id);
                command.Parameters.AddWithValue("@key", key.ToString());
                command.Parameters.AddWithValue("@area", (object)bereich ?? DBNull.Value);
                command.Parameters.AddWithValue("@description", (object)bezeichnung ?? DBNull.Value);
                command.Parameters.AddWithValue("@sync", syncTime);
                command.ExecuteNonQuery();
            }

            return new BoFileNumberAreaDto { Id = id, Externerschluessel = key, Bereich = bereich, SyncTime = syncTime };
        }
    }
}
