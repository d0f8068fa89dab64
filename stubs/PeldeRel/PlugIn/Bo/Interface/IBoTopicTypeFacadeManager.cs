// Stand-in for the new DMS's business-object plug-in: the event types.
namespace PeldeRel.PlugIn.Bo.Interface
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;

    public interface IBoTopicTypeFacadeManager
    {
        BoTopicTypeDto GetTopicTypeByName(string name);

        BoTopicTypeDto AddBoTopicType(BoMigrationEventTypeDto topicType);
    }
}
