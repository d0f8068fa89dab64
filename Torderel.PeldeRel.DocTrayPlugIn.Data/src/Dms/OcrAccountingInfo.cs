/*
 * Carries the account, name, impersonal account and both cost fields read from one SteuerZuKonto
 * record.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms
{
  public class OcrAccountingInfo : IOcrAccountingInfo
  {
    public string Account { get; set; }

    public string Name { get; set; }

    public string ImpersonalAccount { get; set; }

    public string CostCenter { get; set; }

    public string CostUnit { get; set; }
  }
}
