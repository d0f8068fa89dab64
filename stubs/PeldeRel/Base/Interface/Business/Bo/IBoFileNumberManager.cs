// Stand-in for the new DMS: the store of file numbers.
namespace PeldeRel.Base.Interface.Business.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto.Bo;

    public interface IBoFileNumberManager
    {
        BoFileNumberDto GetBoFileNumbersByName(string aktenzeichen);
        void SaveBoFileNumber(BoFileNumberDto boFileNumber);
    }
}
