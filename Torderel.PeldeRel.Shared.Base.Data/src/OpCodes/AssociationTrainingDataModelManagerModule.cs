/*
 * Supplies trace codes for the association-training data model manager: single and list reads,
 * insert, update, delete and a query operator, numbered 1 to 6. Each is a static readonly OPCode
 * created once.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.Framework.Diagnostics.RealTimeTracing;

  public sealed class AssociationTrainingDataModelManagerModule : SharedLayerDataComponent
  {
    private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.AssociationTrainingDataModelManager;

    public static readonly OPCode ReadSingle = Create(1);
    public static readonly OPCode Read = Create(2);
    public static readonly OPCode Insert = Create(3);
    public static readonly OPCode Update = Create(4);
    public static readonly OPCode Delete = Create(5);
    public static readonly OPCode QueryOperator = Create(6);

    /// <summary>
    /// Each field calls Create without tags, so every code here has OPCodeTags.Default.
    /// </summary>
    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.Default)
    {
      return new OPCode(OPDomain.DMS_APPLICATION, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }
  }
}
