// Stand-in for the new DMS: the store of event (topic) records.
namespace PeldeRel.Base.Interface.Business.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;

    public interface IBoEventManager
    {
        BoEventDto GetBoEventByGuid(Guid externerSchluessel);
        BoEventDto GetBoEventByCode(string kuerzel);
        void SaveBoEvent(BoEventDto boEvent);
    }
}
