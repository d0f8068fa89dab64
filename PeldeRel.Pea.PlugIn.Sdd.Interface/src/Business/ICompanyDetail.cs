// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
using System;

namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    public interface ICompanyDetail : ICloneable
    {
        string State { get; set; }
        string Name { get; set; }
        string LineOfBusiness { get; set; }
        bool Equals(ICompanyDetail other);
    }
}
