/*
 * Supplies trace codes for the person data model manager under the data extension component.
 * Single and list reads, insert, update, delete and a query operator take numbers 1 to 6.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.Framework.Diagnostics.RealTimeTracing;

  public sealed class PersonDataModelManagerModule : SharedLayerDataExtsComponent
  {
    /// <summary>
    /// PersonDataModelManager directly follows None = 0 in the enum, so this module number is 1.
    /// </summary>
    private const SharedLayerDataExtsComponent.Module MODULE = SharedLayerDataExtsComponent.Module.PersonDataModelManager;

    public static readonly OPCode ReadSingle = Create(1);
    public static readonly OPCode Read = Create(2);
    public static readonly OPCode Insert = Create(3);
    public static readonly OPCode Update = Create(4);
    public static readonly OPCode Delete = Create(5);
    public static readonly OPCode QueryOperator = Create(6);

    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.Default)
    {
      return new OPCode(OPDomain.DMS_APPLICATION, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }
  }
}
