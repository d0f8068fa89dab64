// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
using System;

namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    public interface ICompanyStructure : ICloneable
    {
        string LocationName { get; set; }
        string LocationId { get; set; }
        string LocationNumber { get; set; }
        string CompanyName { get; set; }
        string CompanyId { get; set; }
        string CompanyNumber { get; set; }
        bool Equals(ICompanyStructure companyStructure);
    }
}
