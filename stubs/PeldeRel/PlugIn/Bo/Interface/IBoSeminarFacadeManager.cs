// Stand-in for the new DMS's business-object plug-in: creates seminars and seminar types from migrated data.
namespace PeldeRel.PlugIn.Bo.Interface
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;

    public interface IBoSeminarFacadeManager
    {
        BoSeminarDto AddBoSeminar(BoMigrationSeminarDto seminar);

        Guid GetOrAddSeminarTypeIdFromSeminarTypeName(string seminarTypeName);
    }
}
