// Stand-in for the new DMS: the store of person records.
namespace PeldeRel.Base.Interface.Business.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;

    public interface IBoPersonManager
    {
        BoPersonDto GetBoPersonByGuid(Guid externerSchluessel);
        BoPersonDto GetBoPersonByPersonId(string personId);
        void SaveBoPerson(BoPersonDto boPerson, bool withHistory);
    }
}
