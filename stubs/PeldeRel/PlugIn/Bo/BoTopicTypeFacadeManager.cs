// Stand-in for the new DMS's business-object plug-in: the event types by name, TORDEREL.u_bo_ereignistypen of the DOKORG
// database, and new ones from migrated data.
namespace PeldeRel.PlugIn.Bo
{
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;
    using PeldeRel.Data;
    using PeldeRel.PlugIn.Bo.Interface;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IBoTopicTypeFacadeManager))]
    public class BoTopicTypeFacadeManager : IBoTopicTypeFacadeManager
    {
        private const string Table = "u_bo_ereignistypen";

        private readonly ConnectionController connectionController;

        public BoTopicTypeFacadeManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public BoTopicTypeDto GetTopicTypeByName(string name)
        {
            var id = BoTypeTable.Find(this.connectionController, Table, name);
            return id.HasValue ? new BoTopicTypeDto { Id = id.Value, Name = name } : null;
        }

        public BoTopicTypeDto AddBoTopicType(BoMigrationEventTypeDto topicType) =>
            new BoTopicTypeDto { Id = BoTypeTable.Add(this.connectionController, Table, topicType.Name), Name = topicType.Name };
    }
}
