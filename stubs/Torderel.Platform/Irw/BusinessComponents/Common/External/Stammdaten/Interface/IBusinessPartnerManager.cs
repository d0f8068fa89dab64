// Stand-in for the accounting system's (IRW) master-data interface (Stammdaten): selections of business partners.
namespace Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface
{
    using Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.Operations.GetBusinessPartnerSelection;

    public interface IBusinessPartnerManager
    {
        /// <summary>A selection of the partners of kind T (customers, suppliers or all).</summary>
        IBusinessPartnerSelection<T> GetBusinessPartnerSelection<T>()
            where T : IBusinessPartnerContext;
    }
}
