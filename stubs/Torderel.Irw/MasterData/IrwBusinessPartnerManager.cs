// Stand-in for the accounting system's (IRW) business-partner manager: selections of the partners of the IRW data file
// (IrwBusinessPartners); customers are the partners of kind "Kunde", suppliers those of kind "Lieferant".
namespace Torderel.Irw.MasterData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface;
    using Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.Operations.GetBusinessPartnerSelection;
    using Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.Operations.GetBusinessPartnerSelection.Results;

    public class IrwBusinessPartnerManager : IBusinessPartnerManager
    {
        public IBusinessPartnerSelection<T> GetBusinessPartnerSelection<T>()
            where T : IBusinessPartnerContext
            => new Selection<T>();

        private sealed class Selection<T> : IBusinessPartnerSelection<T>
            where T : IBusinessPartnerContext
        {
            private Guid? company;

            public IBusinessPartnerSelection<T> FromCompany(Guid companyGuid)
            {
                this.company = companyGuid;
                return this;
            }

            public IEnumerable<T> Execute()
            {
                var kind = typeof(KundeKompakt).IsAssignableFrom(typeof(T)) ? "Kunde" : typeof(LieferantKompakt).IsAssignableFrom(typeof(T)) ? "Lieferant" : null;
                return IrwBusinessPartners.ReadAll()
                    .Where(p => (this.company == null || p.CompanyGuid == this.company) && (kind == null || string.Equals(p.Art, kind, StringComparison.OrdinalIgnoreCase)))
                    .Select(p =>
                    {
                        var result = Activator.CreateInstance<T>();
                        var compact = result as GeschaeftspartnerKompakt;
                        if (compact != null)
                        {
                            compact.CompanyGuid = p.CompanyGuid;
                            compact.AccountNumber = p.Kontonummer;
                            compact.Name = p.Name;
                        }

                        return result;
                    })
                    .ToList();
            }
        }
    }
}
