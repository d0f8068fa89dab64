// Stand-in for the new DMS's business-object plug-in: creates events from migrated data as rows of TORDEREL.u_bo_ereignisse
// (new external key; type and board by their ids) in the DOKORG database. The event's code, by which the store finds it
// (BoEventManager.GetBoEventByCode), is its short name.
namespace PeldeRel.PlugIn.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;
    using PeldeRel.Data;
    using PeldeRel.PlugIn.Bo.Interface;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IBoTopicFacadeManager))]
    public class BoTopicFacadeManager : IBoTopicFacadeManager
    {
        private readonly ConnectionController connectionController;

        public BoTopicFacadeManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public BoEventDto AddBoTopic(BoMigrationEventDto topic)
        {
            var dto = new BoEventDto { ExternerSchluessel = Guid.NewGuid(), SyncTime = DateTime.Now };
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "INSERT INTO TORDEREL.u_bo_ereignisse (externerschluessel, kuerzel, langbezeichnung, datum, datumbis, aktiv, typid, gremiumid, synczeit) "
                    + "VALUES (@key, @code, @name, @date, @until, @active, @type, @board, @sync)";
                command.Parameters.AddWithValue("@key", dto.ExternerSchluessel.ToString());
                command.Parameters.AddWithValue("@code", BoTypeTable.Value(topic.ShortName));
                command.Parameters.AddWithValue("@name", BoTypeTable.Value(topic.LongName));
                command.Parameters.AddWithValue("@date", topic.Date);
                command.Parameters.AddWithValue("@until", BoTypeTable.Value(topic.EndDate));
                command.Parameters.AddWithValue("@active", topic.IsActive ? 1 : 0);
                command.Parameters.AddWithValue("@type", BoTypeTable.Value(topic.TypeId));
                command.Parameters.AddWithValue("@board", BoTypeTable.Value(topic.BoardId));
                command.Parameters.AddWithValue("@sync", dto.SyncTime);
                command.ExecuteNonQuery();
            }

            return dto;
        }
    }
}
