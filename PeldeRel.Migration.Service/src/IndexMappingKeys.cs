/*
 * Constant keys naming the domain, folder and register id entries of the index mapping.
 */
namespace PeldeRel.Migration.Service
{
  public static class IndexMappingKeys
  {
    public const string Domain = "PeldeRel.FilingPlan.Domain.Id";
    public const string Folder = "PeldeRel.FilingPlan.Folder.Id";
    public const string Register = "PeldeRel.FilingPlan.Register.Id";
  }
}
