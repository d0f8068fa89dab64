// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
namespace PeldeRel.Pea.PlugIn.Sdd.Interface
{
    public interface ICheckSystemManager
    {
        bool IsInstitution(int domainId);
        bool IsInstalled(EnumInstalledComponent comp);
        bool CheckSpecialProcess(EnumSpecialProcess specialProcess);
    }
}
