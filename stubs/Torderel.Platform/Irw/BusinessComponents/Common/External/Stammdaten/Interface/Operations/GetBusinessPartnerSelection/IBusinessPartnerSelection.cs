// Stand-in for the accounting system's (IRW) master-data interface (Stammdaten): a selection of business partners, narrowed and then executed.
namespace Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.Operations.GetBusinessPartnerSelection
{
    using System;
    using System.Collections.Generic;

    public interface IBusinessPartnerSelection<out T>
    {
        /// <summary>Only the partners of this company.</summary>
        IBusinessPartnerSelection<T> FromCompany(Guid companyGuid);

        IEnumerable<T> Execute();
    }
}
