// Stand-in for the new DMS's business-object plug-in: creates seminars from migrated data as rows of
// TORDEREL.u_bo_seminare (new external key) and seminar types by name (u_bo_seminartypen) in the DOKORG database.
namespace PeldeRel.PlugIn.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;
    using PeldeRel.Data;
    using PeldeRel.PlugIn.Bo.Interface;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IBoSeminarFacadeManager))]
    public class BoSeminarFacadeManager : IBoSeminarFacadeManager
    {
        private readonly ConnectionController connectionController;

        public BoSeminarFacadeManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public BoSeminarDto AddBoSeminar(BoMigrationSeminarDto seminar)
        {
            var dto = new BoSeminarDto { Externerschluessel = Guid.NewGuid(), SyncTime = DateTime.Now };
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "INSERT INTO TORDEREL.u_bo_seminare (externerschluessel, seminarid, name, beginn, ende, loeschdatum, schluessel, typid, quelle, synczeit) "
                    + "VALUES (@key, @id, @name, @start, @end, @deletion, @seminarkey, @type, @source, @sync)";
                command.Parameters.AddWithValue("@key", dto.Externerschluessel.ToString());
                command.Parameters.AddWithValue("@id", BoTypeTable.Value(seminar.SeminarId));
                command.Parameters.AddWithValue("@name", BoTypeTable.Value(seminar.Name));
                command.Parameters.AddWithValue("@start", BoTypeTable.Value(seminar.StartDate));
                command.Parameters.AddWithValue("@end", BoTypeTable.Value(seminar.EndDate));
                command.Parameters.AddWithValue("@deletion", BoTypeTable.Value(seminar.PlannedDeletionDate));
                command.Parameters.AddWithValue("@seminarkey", BoTypeTable.Value(seminar.SeminarKey));
                command.Parameters.AddWithValue("@type", seminar.TypeId.ToString());
                command.Parameters.AddWithValue("@source", BoTypeTable.Value(seminar.Source));
                command.Parameters.AddWithValue("@sync", dto.SyncTime);
                command.ExecuteNonQuery();
            }

            return dto;
        }

        public Guid GetOrAddSeminarTypeIdFromSeminarTypeName(string seminarTypeName) =>
            BoTypeTable.GetOrAdd(this.connectionController, "u_bo_seminartypen", seminarTypeName);
    }
}
