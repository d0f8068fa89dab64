// Stand-in for the new DMS's business-object plug-in: the file-number areas.
namespace PeldeRel.PlugIn.Bo.Interface
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;
    using PeldeRel.Base.Interface.Dto.BoMigration;

    public interface IBoFileNumberAreaFacadeManager
    {
        System.Collections.Generic.IList<BoFileNumberAreaDto> GetFileNumberAreaByNumber(string area);

        BoFileNumberAreaDto AddBoFileNumberArea(BoMigrationFileNumberAreaDto fileNumberArea);
    }
}
