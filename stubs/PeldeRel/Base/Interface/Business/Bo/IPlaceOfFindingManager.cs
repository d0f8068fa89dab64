// Stand-in for the new DMS: the store of places of finding.
namespace PeldeRel.Base.Interface.Business.Bo
{
    using System;
    using PeldeRel.Base.Interface.Dto;

    public interface IPlaceOfFindingManager
    {
        PlaceOfFindingDto GetPlaceOfFindingByName(string name);
        void SavePlaceOfFinding(PlaceOfFindingDto placeOfFinding);
    }
}
