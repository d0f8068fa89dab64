/*
 * Which units the transfer takes: all of them (NoFilter), or the one unit numbered SearchUnitNumber (SpecificUnit;
 * a negative number names none).
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public class FilterUnits
    {
        public bool NoFilter { get; set; } = true;

        public bool SpecificUnit { get; set; }

        public int SearchUnitNumber { get; set; } = -1;
    }
}
