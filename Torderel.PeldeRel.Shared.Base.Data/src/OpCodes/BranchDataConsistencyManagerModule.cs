/*
 * Supplies the two trace codes of the branch data consistency manager. Code 1 marks its
 * connection-manager step, and code 2 marks deleting the Guid of branches missing a company. Both
 * are built once when the type initializes.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.Framework.Diagnostics.RealTimeTracing;

  public sealed class BranchDataConsistencyManagerModule : SharedLayerDataComponent
  {
    private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.BranchDataConsistencyManager;

    public static readonly OPCode DataModelConnectionManager = Create(1);
    public static readonly OPCode DeleteGuidForBranchMissingCompany = Create(2);

    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.Default)
    {
      return new OPCode(OPDomain.DMS_APPLICATION, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }
  }
}
