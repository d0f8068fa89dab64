/*
 * Supplies trace codes for the company project data model manager. Single read, list read, insert,
 * update and delete are numbered 1 to 5 within its module, and each is built once when the type
 * initializes.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.Framework.Diagnostics.RealTimeTracing;

  public sealed class CompanyProjectDataModelManagerModule : SharedLayerDataComponent
  {
    private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.CompanyProjectDataModelManager;

    public static readonly OPCode ReadSingle = Create(1);
    public static readonly OPCode Read = Create(2);
    public static readonly OPCode Insert = Create(3);
    public static readonly OPCode Update = Create(4);
    public static readonly OPCode Delete = Create(5);

    /// <summary>
    /// No caller passes tags, so every code here is created with OPCodeTags.Default.
    /// </summary>
    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.Default)
    {
      return new OPCode(OPDomain.DMS_APPLICATION, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }
  }
}
