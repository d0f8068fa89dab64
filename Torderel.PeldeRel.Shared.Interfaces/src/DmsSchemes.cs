/*
 * String keys for the four office schemes: tax consultant, lawyer, and interdisciplinary offices
 * with and without connected data.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public static class DmsSchemes
    {
        public const string TaxConsultant = "01_STB";

        public const string Lawyer = "02_RA";

        public const string InterdisciplinaryOfficeWithConnectedData = "03_STB_RA_MIT_PROGVERB";

        public const string InterdisciplinaryOfficeWithoutConnectedData = "04_STB_RA_OHNE_PROGVERB";
    }
}
