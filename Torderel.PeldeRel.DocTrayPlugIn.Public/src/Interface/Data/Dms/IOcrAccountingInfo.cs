/*
 * The accounting data found for a tax number or VAT id (one SteuerZuKonto record). Written from 117's OcrAccountingInfo.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms
{
    public interface IOcrAccountingInfo
    {
        string Account { get; set; }

        string Name { get; set; }

        string ImpersonalAccount { get; set; }

        string CostCenter { get; set; }

        string CostUnit { get; set; }
    }
}
