/*
 * Supplies the trace codes for the area data model manager's read, insert, update and delete
 * operations. Each public field is one OPCode, built once by Create when the type initializes and
 * numbered 1 to 4 within this module.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.Framework.Diagnostics.RealTimeTracing;

  public sealed class AreaDataModelManagerModule : SharedLayerDataComponent
  {
    private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.AreaDataModelManager;

    public static readonly OPCode Read = Create(1);
    public static readonly OPCode Insert = Create(2);
    public static readonly OPCode Update = Create(3);
    public static readonly OPCode Delete = Create(4);

    /// <summary>
    /// No field passes tags, so every code here carries OPCodeTags.Default.
    /// </summary>
    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.Default)
    {
      return new OPCode(OPDomain.DMS_APPLICATION, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }
  }
}
