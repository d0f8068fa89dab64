// Stand-in for the new DMS's business-object plug-in: the event boards (committees) by name, TORDEREL.u_bo_ereignisgremien
// of the DOKORG database, and new ones from migrated data; the same boards for the event facade's lookup by name.
namespace PeldeRel.PlugIn.Bo
{
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;
    using PeldeRel.Data;
    using PeldeRel.PlugIn.Bo.Interface;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IBoEventBoardFacadeService))]
    [Service(typeof(IBoTopicCommitteeFacadeManager))]
    public class BoEventBoardFacadeService : IBoEventBoardFacadeService, IBoTopicCommitteeFacadeManager
    {
        private const string Table = "u_bo_ereignisgremien";

        private readonly ConnectionController connectionController;

        public BoEventBoardFacadeService([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public BoTopicTypeDto GetBoEventBoardByName(string name)
        {
            var id = BoTypeTable.Find(this.connectionController, Table, name);
            return id.HasValue ? new BoTopicTypeDto { Id = id.Value, Name = name } : null;
        }

        public BoTopicTypeDto AddBoMigrationEventBoard(BoMigrationEventBoardDto eventBoard) =>
            new BoTopicTypeDto { Id = BoTypeTable.Add(this.connectionController, Table, eventBoard.Name), Name = eventBoard.Name };

        public BoTopicTypeDto GetTopicCommitteeByName(string name) => this.GetBoEventBoardByName(name);
    }
}
