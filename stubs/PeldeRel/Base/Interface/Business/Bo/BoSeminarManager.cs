// Stand-in for the new DMS: the store of seminar records, TORDEREL.u_bo_seminare of the data path's DOKORG database
// (made by the facade, BoSeminarFacadeManager); saving stamps the record's synchronization time.
namespace PeldeRel.Base.Interface.Business.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IBoSeminarManager))]
    public class BoSeminarManager : IBoSeminarManager
    {
        private readonly ConnectionController connectionController;

        public BoSeminarManager([ServiceDependency] PeldeRel.Data.IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public BoSeminarDto GetBoSeminarByGuid(Guid externerSchluessel)
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "SELECT externerschluessel, synczeit FROM TORDEREL.u_bo_seminare WHERE externerschluessel = @key";
                command.Parameters.AddWithValue("@key", externerSchluessel.ToString());
                using (var reader = command.ExecuteReader())
                {
                    return reader.Read()
                        ? new BoSeminarDto { Externerschluessel = new Guid(reader[0].ToString()), SyncTime = reader[1] is DateTime time ? time : DateTime.MinValue }
                        : null;
                }
            }
        }

        public void SaveBoSeminar(BoSeminarDto boSeminar)
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "UPDATE TORDEREL.u_bo_seminare SET synczeit = @time WHERE externerschluessel = @key";
                command.Parameters.AddWithValue("@time", boSeminar.SyncTime);
                command.Parameters.AddWithValue("@key", boSeminar.Externerschluessel.ToString());
                command.ExecuteNonQuery();
            }
        }
    }
}
