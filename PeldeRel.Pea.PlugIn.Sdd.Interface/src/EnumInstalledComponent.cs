// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
namespace PeldeRel.Pea.PlugIn.Sdd.Interface
{
    /// <summary>Components whose installation CheckSystemManager checks.</summary>
    public enum EnumInstalledComponent
    {
        RSWWin32 = 0,
        Win32 = 1,
        ClientCenter = 2,
    }
}
