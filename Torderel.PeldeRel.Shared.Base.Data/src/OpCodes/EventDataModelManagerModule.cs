/*
 * Supplies trace codes for the event data model manager under the shared layer data extension
 * component. Single and list reads, insert, update, delete and a query operator are numbered 1 to
 * 6.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.Framework.Diagnostics.RealTimeTracing;

  public sealed class EventDataModelManagerModule : SharedLayerDataExtsComponent
  {
    /// <summary>
    /// EventDataModelManager is the fourth implicit member after None = 0 in the base enum, so this
    /// module number is 4.
    /// </summary>
    private const SharedLayerDataExtsComponent.Module MODULE = SharedLayerDataExtsComponent.Module.EventDataModelManager;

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
