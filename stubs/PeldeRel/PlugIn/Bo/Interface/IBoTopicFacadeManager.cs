// Stand-in for the new DMS's business-object plug-in: creates events from migrated data.
namespace PeldeRel.PlugIn.Bo.Interface
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;

    public interface IBoTopicFacadeManager
    {
        BoEventDto AddBoTopic(BoMigrationEventDto topic);
    }
}
