// Stand-in for the accounting system's (IRW) master-data interface (Stammdaten): the short form of any business partner in a selection's result.
namespace Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.Operations.GetBusinessPartnerSelection.Results
{
    using System;
    using Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface;

    public class GeschaeftspartnerKompakt : IBusinessPartnerContext
    {
        public Guid CompanyGuid { get; set; }

        public int AccountNumber { get; set; }

        public string Name { get; set; }
    }
}
