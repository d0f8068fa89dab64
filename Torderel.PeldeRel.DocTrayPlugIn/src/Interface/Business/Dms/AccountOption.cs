// The document tray plug-in's contract (project's own), written from its callers (002, 003, 117, 122, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms
{
    /// <summary>Which account an invoice's partner is booked by: the creditor, a variant (DEBKRED_ABW_NR) or a nominal account (SACHKONTO_NR).</summary>
    public enum AccountOption
    {
        Kreditor,
        Variante,
        Sachkonto,
    }
}
