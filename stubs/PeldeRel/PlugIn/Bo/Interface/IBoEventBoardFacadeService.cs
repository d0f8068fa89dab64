// Stand-in for the new DMS's business-object plug-in: the event boards.
namespace PeldeRel.PlugIn.Bo.Interface
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;

    public interface IBoEventBoardFacadeService
    {
        BoTopicTypeDto GetBoEventBoardByName(string name);

        BoTopicTypeDto AddBoMigrationEventBoard(BoMigrationEventBoardDto eventBoard);
    }
}
