// Stand-in for the accounting system's (IRW) master-data interface (Stammdaten): the key of one business partner, made by IBusinessPartnerService.CreateBusinessPartnerContext.
namespace Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface
{
    using System;

    public class BusinessPartnerContext : IBusinessPartnerContext
    {
        public BusinessPartnerContext(Guid companyGuid, int accountNumber)
        {
            this.CompanyGuid = companyGuid;
            this.AccountNumber = accountNumber;
        }

        public Guid CompanyGuid { get; }

        public int AccountNumber { get; }
    }
}
