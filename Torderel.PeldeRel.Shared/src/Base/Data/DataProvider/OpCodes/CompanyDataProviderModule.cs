/*
 * Trace codes for the company data provider's steps, from loading companies with their structures
 * to reading companies and choosing columns for transfer. Each code is built by Create from this
 * module's number and a step number from 1 to 5.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
  public sealed class CompanyDataProviderModule : SharedLayerDataProviderComponent
  {
    const Module MODULE = Module.CompanyDataProvider;

    static OPCode Create(int code, OPCodeTags tags = OPCodeTags.NONE)
    {
      return new OPCode(DOMAIN, LAYER, COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode GetAllCompaniesAndStructures = Create(1);
    public static readonly OPCode GetCompanyAndStructuresByGuid = Create(2);
    public static readonly OPCode GetCompanyAndStructuresByNumber = Create(3);

    public static readonly OPCode ReadCompanies = Create(4);

    public static readonly OPCode GetColumnsForTransfer = Create(5);
  }
}
