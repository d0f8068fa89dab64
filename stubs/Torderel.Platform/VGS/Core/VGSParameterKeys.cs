// Stand-in for the workflow product's (VGS) workflow start parameters.
namespace Torderel.VGS.Core
{
    public enum VGSParameterKeys
    {
        ProzessID,
        MandantGuid,
        EntsperrPasswort,
        ProgrammNr,
        SchliesseProgramme,
        SpaeterStarten,
    }
}
