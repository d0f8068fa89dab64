/*
 * Gives each step of the client data provider its own trace code. Every public field is an OPCode
 * built once, when the class is first used, by Create. Create combines the domain, layer and
 * component inherited from SharedLayerDataProviderComponent, this class's module number and a step
 * number from 1 to 11.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
  public sealed class ClientDataProviderModule : SharedLayerDataProviderComponent
  {
    const Module MODULE = Module.ClientDataProvider;

    /// <summary>
    /// Tags default to NONE, and every field below relies on that default.
    /// </summary>
    static OPCode Create(int code, OPCodeTags tags = OPCodeTags.NONE)
    {
      return new OPCode(DOMAIN, LAYER, COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode GetAllClients = Create(1);
    public static readonly OPCode GetAllClientsHavingPerformanceLawyer = Create(2);

    public static readonly OPCode GetClientsHavingGuids = Create(3);

    public static readonly OPCode GetInGuidPackageFilter = Create(4);

    public static readonly OPCode GetClient = Create(5);

    public static readonly OPCode ReadClients = Create(6);

    public static readonly OPCode GetAllClientGroupes = Create(7);
    public static readonly OPCode GetClientGroup = Create(8);

    public static readonly OPCode ReadClientGroupes = Create(9);

    public static readonly OPCode GetClientGroupsHavingGuids = Create(10);

    public static readonly OPCode GetInClientGroupGuidPackageFilter = Create(11);
  }
}
