/*
 * Trace codes for mapping IDs to GUIDs for Zmsd clients. The bulk steps AssignGuidsMain,
 * AssignGuids and GetGuidIdMappings come first, followed by the per-client steps numbered from
 * Open (4) to Close (8).
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
  public sealed class IdGuidMappingZmsdClientModule : SharedLayerDataProviderComponent
  {
    const Module MODULE = Module.IdGuidMappingZmsdClients;

    static OPCode Create(int code, OPCodeTags tags = OPCodeTags.NONE)
    {
      return new OPCode(DOMAIN, LAYER, COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode AssignGuidsMain = Create(1);
    public static readonly OPCode AssignGuids = Create(2);
    public static readonly OPCode GetGuidIdMappings = Create(3);

    /// <summary>
    /// The blank line only groups the fields, and numbering continues without a gap.
    /// </summary>
    public static readonly OPCode Open = Create(4);
    public static readonly OPCode AssignGuid = Create(5);
    public static readonly OPCode GetClientGuid = Create(6);
    public static readonly OPCode GetClientId = Create(7);
    public static readonly OPCode Close = Create(8);
  }
}
