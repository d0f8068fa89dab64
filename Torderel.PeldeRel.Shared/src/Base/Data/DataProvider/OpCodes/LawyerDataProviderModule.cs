/*
 * Supplies the trace codes for the lawyer data provider's steps over case files, units and clerks.
 * Each code combines the inherited domain, layer and component, this module number and a step
 * number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
  public sealed class LawyerDataProviderModule : SharedLayerDataProviderComponent
  {
    const Module MODULE = Module.LawyerDataProvider;

    /// <summary>
    /// Same shape as in every module here, and only MODULE differs. Step numbers 1 to 15 therefore
    /// only need to be unique within this class, since the same number in another module carries a
    /// different module part.
    /// </summary>
    static OPCode Create(int code, OPCodeTags tags = OPCodeTags.NONE)
    {
      return new OPCode(DOMAIN, LAYER, COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode GetAllCaseFiles = Create(1);
    public static readonly OPCode GetCaseFilesFilterChangedCaseFiles = Create(2);
    public static readonly OPCode GetCaseFilesFilterActiveCaseFiles = Create(3);
    public static readonly OPCode GetCaseFileFilterSpecificCaseFileByGuid = Create(4);
    public static readonly OPCode GetCaseFileFilterSpecificCaseFileByRegisterNr = Create(5);

    public static readonly OPCode GetCaseFile = Create(6);

    public static readonly OPCode GetUnitByGuid = Create(7);
    public static readonly OPCode GetUnitByNumber = Create(8);
    public static readonly OPCode GetAllUnits = Create(9);
    public static readonly OPCode GetUnits = Create(10);

    public static readonly OPCode GetClerkByGuid = Create(11);
    public static readonly OPCode GetAllClerks = Create(12);
    public static readonly OPCode GetClerks = Create(13);

    public static readonly OPCode GetCaseFilesHavingGuids = Create(14);

    public static readonly OPCode GetInGuidPackageFilter = Create(15);
  }
}
