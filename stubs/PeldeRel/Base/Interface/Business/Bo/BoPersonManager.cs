// Stand-in for the new DMS: the store of person records, TORDEREL.u_bo_personen of the data path's DOKORG database
// (made by the facade, BoPersonFacadeManager); saving stamps the record's synchronization time.
namespace PeldeRel.Base.Interface.Business.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IBoPersonManager))]
    public class BoPersonManager : IBoPersonManager
    {
        private readonly ConnectionController connectionController;

        public BoPersonManager([ServiceDependency] PeldeRel.Data.IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public BoPersonDto GetBoPersonByGuid(Guid externerSchluessel) => this.Find("externerschluessel", externerSchluessel.ToString());

        public BoPersonDto GetBoPersonByPersonId(string personId) => this.Find("personid", personId);

        public void SaveBoPerson(BoPersonDto boPerson, bool withHistory)
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "UPDATE TORDEREL.u_bo_personen SET synczeit = @time WHERE externerschluessel = @key";
                command.Parameters.AddWithValue("@time", boPerson.SyncTime);
                command.Parameters.AddWithValue("@key", boPerson.Externerschluessel.ToString());
                command.ExecuteNonQuery();
            }
        }

        private BoPersonDto Find(string column, string value)
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "SELECT externerschluessel, synczeit FROM TORDEREL.u_bo_personen WHERE " + column + " = @value";
                command.Parameters.AddWithValue("@value", (object)value ?? DBNull.Value);
                using (var reader = command.ExecuteReader())
                {
                    return reader.Read()
                        ? new BoPersonDto { Externerschluessel = new Guid(reader[0].ToString()), SyncTime = reader[1] is DateTime time ? time : DateTime.MinValue }
                        : null;
                }
            }
        }
    }
}
