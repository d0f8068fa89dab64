/*
 * Supplies six trace codes, numbered 1 to 6, for single and list reads, insert, update, delete and
 * a query operator. Each is a static readonly OPCode created once.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.Framework.Diagnostics.RealTimeTracing;

  public sealed class DocReferencesDataModelModule : SharedLayerDataComponent
  {
    /// <summary>
    /// MODULE is taken from the ClientDataModelManager member of the base enum. These codes are
    /// recorded under that module number.
    /// </summary>
    private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.ClientDataModelManager;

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
