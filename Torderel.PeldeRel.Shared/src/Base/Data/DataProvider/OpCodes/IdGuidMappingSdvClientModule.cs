/*
 * Trace codes for mapping IDs to GUIDs for Sdv clients. After the two main steps, GetFirst,
 * GetNext, AssignGuids and Dispose are numbered 3 to 6. Its own Module entry keeps these codes
 * apart from the Zmsd ones even where step numbers match.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
  public sealed class IdGuidMappingSdvClientModule : SharedLayerDataProviderComponent
  {
    const Module MODULE = Module.IdGuidMappingSdvClients;

    static OPCode Create(int code, OPCodeTags tags = OPCodeTags.NONE)
    {
      return new OPCode(DOMAIN, LAYER, COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode AssignGuidsMain = Create(1);
    public static readonly OPCode GetGuidIdMappings = Create(2);

    public static readonly OPCode GetFirst = Create(3);
    public static readonly OPCode GetNext = Create(4);
    public static readonly OPCode AssignGuids = Create(5);
    public static readonly OPCode Dispose = Create(6);
  }
}
