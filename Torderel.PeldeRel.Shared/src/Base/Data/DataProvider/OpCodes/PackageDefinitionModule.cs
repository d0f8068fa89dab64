/*
 * Trace codes for package definition, where step 1 marks the constructor and step 2 the creation
 * of GUID packages. Both are built by Create with this module's number and no tags.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
  public sealed class PackageDefinitionModule : SharedLayerDataProviderComponent
  {
    const Module MODULE = Module.PackageDefinition;

    static OPCode Create(int code, OPCodeTags tags = OPCodeTags.NONE)
    {
      return new OPCode(DOMAIN, LAYER, COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode Constructor = Create(1);
    public static readonly OPCode CreateGuidPackages = Create(2);
  }
}
