// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
using System;

namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    public interface IRecipient : ICloneable
    {
        string Id { get; set; }
        ITaxOfficeRelationCollection TaxOfficeRelations { get; set; }
        IAddressCollection Addresses { get; set; }
        ICommunicationRelationCollection CommunicationRelations { get; set; }
        IPersonDetail PersonDetail { get; set; }
        ICompanyDetail CompanyDetail { get; set; }
        bool Equals(IRecipient other);
    }
}
