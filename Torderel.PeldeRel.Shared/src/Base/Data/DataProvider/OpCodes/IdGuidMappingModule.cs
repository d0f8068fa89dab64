/*
 * Trace codes for the ID-to-GUID mapping module. Steps 1 to 4 assign and fetch mappings for Zmsd
 * and Sdv clients, and steps 5 to 9 get and read companies, branches, subject groups and cost
 * centres. Step 10 turns a GUID-ID mapping into XML.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
  public sealed class IdGuidMappingModule : SharedLayerDataProviderComponent
  {
    const Module MODULE = Module.IdGuidMapping;

    static OPCode Create(int code, OPCodeTags tags = OPCodeTags.NONE)
    {
      // These codes carry the IdGuidMapping module number, so they differ in their module part
      // from the Zmsd and Sdv client module codes with the same step numbers.
      return new OPCode(DOMAIN, LAYER, COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode AssignGuidMappingforZmsdClients = Create(1);
    public static readonly OPCode AssignGuidMappingforSdvClients = Create(2);
    public static readonly OPCode GetGuidIdMappingsforZmsdClients = Create(3);
    public static readonly OPCode GetGuidIdMappingsforSdvClients = Create(4);

    public static readonly OPCode GetCompanies = Create(5);
    public static readonly OPCode ReadCompanies = Create(6);
    public static readonly OPCode ReadBranches = Create(7);
    public static readonly OPCode ReadSubjectGroupes = Create(8);
    public static readonly OPCode ReadCostCentres = Create(9);

    public static readonly OPCode GuidIdMappingToXml = Create(10);
  }
}
