// Stand-in for the accounting system's (IRW) master-data interface (Stammdaten): a business partner's key (company and account number).
namespace Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface
{
    using System;

    public interface IBusinessPartnerContext
    {
        Guid CompanyGuid { get; }

        int AccountNumber { get; }
    }
}
