// Stand-in for the new DMS: the store of seminar records.
namespace PeldeRel.Base.Interface.Business.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;

    public interface IBoSeminarManager
    {
        BoSeminarDto GetBoSeminarByGuid(Guid externerSchluessel);
        void SaveBoSeminar(BoSeminarDto boSeminar);
    }
}
