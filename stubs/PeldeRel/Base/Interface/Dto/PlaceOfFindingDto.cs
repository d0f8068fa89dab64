// Stand-in for the new DMS: a place of finding (where a paper original is kept).
namespace PeldeRel.Base.Interface.Dto
{
    using System;

    public class PlaceOfFindingDto
    {
        public string Name { get; set; }
    }
}
