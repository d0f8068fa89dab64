// Stand-in for the new DMS: the store of file-number areas.
namespace PeldeRel.Base.Interface.Business.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;

    public interface IBoFileNumberAreaManager
    {
        BoFileNumberAreaDto GetBoFileNumberAreaByName(string bereich);
        BoFileNumberAreaDto GetBoFileNumberAreaByGuid(Guid externerSchluessel);
        BoFileNumberAreaDto GetBoFileNumberAreaById(int id);
        BoFileNumberAreaDto SaveBoFileNumberArea(BoFileNumberAreaDto boFileNumberArea);
    }
}
