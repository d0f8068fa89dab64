// Stand-in for the accounting system's (IRW) business-partner service: reads single partners from the IRW data file
// (IrwBusinessPartners).
namespace Torderel.Irw.MasterData
{
    using System;
    using System.Linq;
    using Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface;

    public class IrwBusinessPartnerService : IBusinessPartnerService
    {
        public IBusinessPartnerContext CreateBusinessPartnerContext(Guid companyGuid, int accountNumber)
            => new BusinessPartnerContext(companyGuid, accountNumber);

        public Geschaeftspartner GetBusinessPartner(IBusinessPartnerContext context)
            => IrwBusinessPartners.ReadAll().FirstOrDefault(p => p.CompanyGuid == context.CompanyGuid && p.Kontonummer == context.AccountNumber);
    }
}
