// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
namespace PeldeRel.Pea.PlugIn.Sdd.Interface
{
    /// <summary>Processes CheckSystemManager recognises.</summary>
    public enum EnumSpecialProcess
    {
        Hist2Dms = 0,
    }
}
