// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    public interface IMailInfo
    {
        string Mail { get; set; }
        string Description { get; set; }
        bool IsStandard { get; set; }
        string AdressType { get; set; }
    }
}
