/*
 * Supplies trace codes for the association-person data model manager: single and list reads,
 * insert, update, delete and a query operator, numbered 1 to 6. Each code is built once when the
 * type initializes.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.Framework.Diagnostics.RealTimeTracing;

  public sealed class AssociationPersonDataModelManagerModule : SharedLayerDataComponent
  {
    private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.AssociationPersonDataModelManager;

    public static readonly OPCode ReadSingle = Create(1);
    public static readonly OPCode Read = Create(2);
    public static readonly OPCode Insert = Create(3);
    public static readonly OPCode Update = Create(4);
    public static readonly OPCode Delete = Create(5);
    public static readonly OPCode QueryOperator = Create(6);

    /// <summary>
    /// Only the code argument varies between fields. Domain, the number 9, the inherited COMPONENT
    /// and MODULE are the same for every code in this class.
    /// </summary>
    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.Default)
    {
      return new OPCode(OPDomain.DMS_APPLICATION, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }
  }
}
