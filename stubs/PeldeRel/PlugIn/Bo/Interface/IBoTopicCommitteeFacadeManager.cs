// Stand-in for the new DMS's business-object plug-in: the event boards (committees) by name.
namespace PeldeRel.PlugIn.Bo.Interface
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;

    public interface IBoTopicCommitteeFacadeManager
    {
        BoTopicTypeDto GetTopicCommitteeByName(string name);
    }
}
