// Stand-in for the new DMS's business-object plug-in: creates file numbers from migrated data.
namespace PeldeRel.PlugIn.Bo.Interface
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;

    public interface IBoFileNumberFacadeManager
    {
        BoFileNumberDto AddBoFileNumber(BoMigrationFileNumberDto fileNumber);
    }
}
