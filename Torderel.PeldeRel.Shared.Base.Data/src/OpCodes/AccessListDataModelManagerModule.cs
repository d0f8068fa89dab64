/*
 * Supplies trace codes for the access list data model manager. Single read, list read, insert,
 * update and delete take numbers 1 to 5, each created once as a static readonly OPCode.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.Framework.Diagnostics.RealTimeTracing;

  public sealed class AccessListDataModelManagerModule : SharedLayerDataComponent
  {
    private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.AccessListDataModelManager;

    public static readonly OPCode ReadSingle = Create(1);
    public static readonly OPCode Read = Create(2);
    public static readonly OPCode Insert = Create(3);
    public static readonly OPCode Update = Create(4);
    public static readonly OPCode Delete = Create(5);

    /// <summary>
    /// No field passes tags, so all five codes carry OPCodeTags.Default.
    /// </summary>
    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.Default)
    {
      return new OPCode(OPDomain.DMS_APPLICATION, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }
  }
}
