// Stand-in for the new DMS: the optional parts of the DMS.
namespace PeldeRel.Business
{
    public enum EnumInstalledComponent
    {
        Such,
        Verarbeitung,
    }
}
