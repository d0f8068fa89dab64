/*
 * Supplies trace codes for case file consistency work. These cover refreshing redundant relations
 * to companies, structures, orders and clients, saving case files and deleting duplicate units by
 * number. Codes run 1 to 10 in a single sequence, each built once when the type initializes.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.Framework.Diagnostics.RealTimeTracing;

  public sealed class CaseFileDataConsistencyManagerModule : SharedLayerDataComponent
  {
    private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.CaseFileDataConsistencyManager;

    public static readonly OPCode RefreshRedundantRelationCompanyAndStructures = Create(1);
    public static readonly OPCode RefreshRedundantRelationCompaniesAndStructures = Create(2);
    /// <summary>
    /// The connection-manager step takes number 3, between the company and order refresh codes, so
    /// numbers follow declaration order rather than subject.
    /// </summary>
    public static readonly OPCode DataModelConnectionManager = Create(3);
    public static readonly OPCode RefreshRedundantRelationOrderForNumber = Create(4);
    public static readonly OPCode RefreshRedundantRelationOrderForYearNumber = Create(5);
    public static readonly OPCode RefreshRedundantRelationOrders = Create(6);
    public static readonly OPCode RefreshRedundantRelationClients = Create(7);
    public static readonly OPCode RefreshRedundantRelationClient = Create(8);
    public static readonly OPCode SaveCaseFiles = Create(9);
    /// <summary>
    /// A new code needs an unused number, 11 or above. Changing an existing number changes what
    /// traces record for that operation.
    /// </summary>
    public static readonly OPCode DeleteDuplicateUnitsByNumber = Create(10);

    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.Default)
    {
      return new OPCode(OPDomain.DMS_APPLICATION, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }
  }
}
