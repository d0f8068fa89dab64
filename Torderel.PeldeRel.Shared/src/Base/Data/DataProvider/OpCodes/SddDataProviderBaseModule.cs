/*
 * Holds the single trace code of the Sdd data provider base: step 1, for initialising the Sdd
 * plug-in. It is built from the inherited domain, layer and component and this module's number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
  public sealed class SddDataProviderBaseModule : SharedLayerDataProviderComponent
  {
    const Module MODULE = Module.SddDataProviderBase;

    static OPCode Create(int code, OPCodeTags tags = OPCodeTags.NONE)
    {
      return new OPCode(DOMAIN, LAYER, COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode InitSddPlugIn = Create(1);
  }
}
