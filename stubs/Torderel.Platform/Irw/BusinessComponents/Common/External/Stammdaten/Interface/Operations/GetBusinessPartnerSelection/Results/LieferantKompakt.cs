// Stand-in for the accounting system's (IRW) master-data interface (Stammdaten): the short form of a supplier (creditor) in a selection's result.
namespace Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface.Operations.GetBusinessPartnerSelection.Results
{
    using Torderel.Irw.BusinessComponents.Common.External.Stammdaten.Interface;

    public class LieferantKompakt : GeschaeftspartnerKompakt
    {

    }
}
