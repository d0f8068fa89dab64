// Stand-in for the new DMS: the store of events, TORDEREL.u_bo_ereignisse of the data path's DOKORG database (made by the
// facade, BoTopicFacadeManager), by external key or code; saving stamps the event's synchronization time.
namespace PeldeRel.Base.Interface.Business.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IBoEventManager))]
    public class BoEventManager : IBoEventManager
    {
        private readonly ConnectionController connectionController;

        public BoEventManager([ServiceDependency] PeldeRel.Data.IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public BoEventDto GetBoEventByGuid(Guid externerSchluessel) => this.Find("externerschluessel", externerSchluessel.ToString());

        public BoEventDto GetBoEventByCode(string kuerzel) => this.Find("kuerzel", kuerzel);

        public void SaveBoEvent(BoEventDto boEvent)
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "UPDATE TORDEREL.u_bo_ereignisse SET synczeit = @time WHERE externerschluessel = @key";
                command.Parameters.AddWithValue("@time", boEvent.SyncTime);
                command.Parameters.AddWithValue("@key", boEvent.ExternerSchluessel.ToString());
                command.ExecuteNonQuery();
            }
        }

        private BoEventDto Find(string column, string value)
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "SELECT externerschluessel, synczeit FROM TORDEREL.u_bo_ereignisse WHERE " + column + " = @value";
                command.Parameters.AddWithValue("@value", (object)value ?? DBNull.Value);
                using (var reader = command.ExecuteReader())
                {
                    return reader.Read()
                        ? new BoEventDto { ExternerSchluessel = new Guid(reader[0].ToString()), SyncTime = reader[1] is DateTime time ? time : DateTime.MinValue }
                        : null;
                }
            }
        }
    }
}
