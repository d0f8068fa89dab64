/*
 * Supplies trace codes for the case file reference data model manager. Single read, list read,
 * insert, update and delete take numbers 1 to 5 within its module, and each is created once as a
 * static readonly field.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.Framework.Diagnostics.RealTimeTracing;

  public sealed class CaseFileReferenceDataModelManagerModule : SharedLayerDataComponent
  {
    private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.CaseFileReferenceDataModelManager;

    public static readonly OPCode ReadSingle = Create(1);
    public static readonly OPCode Read = Create(2);
    public static readonly OPCode Insert = Create(3);
    public static readonly OPCode Update = Create(4);
    public static readonly OPCode Delete = Create(5);

    /// <summary>
    /// MODULE and the inherited COMPONENT are fixed for this class, so the code number alone
    /// separates these five operations.
    /// </summary>
    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.Default)
    {
      return new OPCode(OPDomain.DMS_APPLICATION, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }
  }
}
