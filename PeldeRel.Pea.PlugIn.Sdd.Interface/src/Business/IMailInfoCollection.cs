// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    public interface IMailInfoCollection : System.Collections.Generic.IList<IMailInfo>
    {
        IMailInfo AddNew();
        new void Clear();
    }
}
