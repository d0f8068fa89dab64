/*
 * Defines the trace codes of the case file package reader module. Create stamps each code with the
 * inherited domain, layer and component and with this module's number, so only the step number, 1
 * to 8, tells the codes apart.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
  public sealed class CaseFilePackageReaderModule : SharedLayerDataProviderComponent
  {
    const Module MODULE = Module.CaseFilePackageReader;

    static OPCode Create(int code, OPCodeTags tags = OPCodeTags.NONE)
    {
      return new OPCode(DOMAIN, LAYER, COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode Init = Create(1);
    public static readonly OPCode CancelTimeStamp = Create(2);
    public static readonly OPCode GetFirstPackage = Create(3);
    public static readonly OPCode GetNextPackage = Create(4);
    public static readonly OPCode Dispose = Create(5);

    /// <summary>
    /// Step numbers continue after Dispose's 5, so a new step takes the next free number, 9.
    /// </summary>
    public static readonly OPCode GetCaseFiles = Create(6);

    public static readonly OPCode GetTotalCaseFileCount = Create(7);

    public static readonly OPCode GetFilterExpression = Create(8);
  }
}
