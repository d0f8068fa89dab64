// Stand-in for the new DMS's business-object plug-in: creates persons and person types from migrated data.
namespace PeldeRel.PlugIn.Bo.Interface
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;

    public interface IBoPersonFacadeManager
    {
        BoPersonDto AddBoPerson(BoMigrationPersonDto person);

        Guid GetOrAddPersonTypeIdFromPersonTypeName(string personTypeName);
    }
}
