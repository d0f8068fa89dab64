// Stand-in for the accounting system's (IRW) master-data interface (Stammdaten): reads single business partners.
namespace Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface
{
    using System;

    public interface IBusinessPartnerService
    {
        IBusinessPartnerContext CreateBusinessPartnerContext(Guid companyGuid, int accountNumber);

        /// <summary>The partner the context names, or null where the company has none of that account number.</summary>
        Geschaeftspartner GetBusinessPartner(IBusinessPartnerContext context);
    }
}
